/*
 * Serializable form of an exception: type name, message, stack frames and the inner exception as
 * another ExceptionInfo, so the JSON nests one object for each level of the chain.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts.Tumivut
{
    [DataContract]
    public class ExceptionInfo
    {
        [DataMember(Name = "stackTrace")]
        public List<StackFrameInfo> StackTrace { get; set; }
        [DataMember(Name = "type")]
        public string Type { get; set; }
        [DataMember(Name = "message")]
        public string Message { get; set; }
        [DataMember(Name = "innerException")]
        public ExceptionInfo InnerException { get; set; }
    }
}
