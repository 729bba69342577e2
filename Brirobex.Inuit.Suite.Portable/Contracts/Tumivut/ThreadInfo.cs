/*
 * Thread details for a Tumivut payload: name, UI and thread-pool flags, the current cultures and
 * the thread state as text. IsUiThread is a plain bool and is written as false when unset, whereas
 * IsThreadPoolThread can be null.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts.Tumivut
{
    [DataContract]
    public sealed class ThreadInfo
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(IsRequired = false, Name = "isUIThread")]
        public bool IsUiThread { get; set; }
        [DataMember(IsRequired = false, Name = "isThreadPoolThread")]
        public bool? IsThreadPoolThread { get; set; }
        [DataMember(Name = "currentCulture")]
        public string CurrentCulture { get; set; }
        [DataMember(Name = "currentUICulture")]
        public string CurrentUiCulture { get; set; }
        [DataMember(Name = "threadState")]
        public string ThreadState { get; set; }
    }
}
