/*
 * One recorded event as serialized to JSON: a required time string and EventType, plus an optional
 * name, attachments and Receptor, Tumivut and Log payload objects.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Brirobex.Inuit.Suite.Portable.Contracts.Log;
using Brirobex.Inuit.Suite.Portable.Contracts.Receptor;
using Brirobex.Inuit.Suite.Portable.Contracts.Tumivut;

namespace Brirobex.Inuit.Suite.Portable.Contracts
{
    [DataContract]
    public class EventItem
    {
        [DataMember(Name = "name", IsRequired = false)]
        public string Name { get; set; }
        [DataMember(Name = "attachments", IsRequired = false)]
        public List<Attachment> Attachments { get; set; }
        /// <summary>
        /// Time is text, not a DateTime, so the JSON carries the string exactly as it was set.
        /// </summary>
        [DataMember(Name = "time", IsRequired = true)]
        public string Time { get; set; }
        [DataMember(Name = "type", IsRequired = true)]
        public EventType Type { get; set; }
        /// <summary>
        /// Optional payloads left null are still written as JSON null, since EmitDefaultValue keeps
        /// its default of true.
        /// </summary>
        [DataMember(Name = "receptor", IsRequired = false)]
        public ReceptorData Receptor { get; set; }
        [DataMember(Name = "tumivut", IsRequired = false)]
        public TumivutData Tumivut { get; set; }
        [DataMember(Name = "log", IsRequired = false)]
        public LogData Log { get; set; }
    }
}
