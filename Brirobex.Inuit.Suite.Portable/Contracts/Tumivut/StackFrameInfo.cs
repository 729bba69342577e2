/*
 * One stack frame. ExceptionInfoProvider fills only Method, plus Module on the first frame, so
 * ClassName stays null and both offsets serialize as 0.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts.Tumivut
{
    [DataContract]
    public class StackFrameInfo
    {
        [DataMember(Name = "className")]
        public string ClassName { get; set; }
        [DataMember(Name = "method")]
        public string Method { get; set; }
        [DataMember(Name = "module")]
        public string Module { get; set; }
        [DataMember(IsRequired = false, Name = "ilOffset")]
        public int IlOffset { get; set; }
        [DataMember(IsRequired = false, Name = "nativeOffset")]
        public int NativeOffset { get; set; }
    }
}
