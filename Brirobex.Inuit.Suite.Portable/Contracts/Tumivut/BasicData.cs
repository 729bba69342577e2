/*
 * Core Tumivut payload: exception details, thread details and two memory figures.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts.Tumivut
{
    [DataContract]
    public class BasicData
    {
        [DataMember(Name = "exception")]
        public ExceptionInfo Exception { get; set; }
        [DataMember(Name = "thread")]
        public ThreadInfo Thread { get; set; }
        /// <summary>
        /// Plain ints, so unset memory values serialize as 0 rather than being left out.
        /// </summary>
        [DataMember(Name = "currentMemoryUsage", IsRequired = false)]
        public int CurrentMemoryUsage { get; set; }
        [DataMember(Name = "memoryUsageLimit", IsRequired = false)]
        public int MemoryUsageLimit { get; set; }
    }
}
