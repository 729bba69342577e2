/*
 * Log payload for an event: an optional message text and a LogSeverity, both emitted even when
 * unset.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts.Log
{
    [DataContract]
    public class LogData
    {
        [DataMember(Name = "message", IsRequired = false)]
        public string Message { get; set; }
        [DataMember(Name = "severity", IsRequired = false)]
        public LogSeverity Severity { get; set; }
    }
}
