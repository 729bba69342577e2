/*
 * Receptor payload of an event: source id, page, position, optional duration and
 * ReceptorEventType.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts.Receptor
{
    [DataContract]
    public class ReceptorData
    {
        [DataMember(Name = "sourceId", IsRequired = false)]
        public string SourceId { get; set; }
        [DataMember(Name = "page", IsRequired = false)]
        public string Page{ get; set; }
        [DataMember(Name = "position", IsRequired = false)]
        public PointData Position { get; set; }
        /// <summary>
        /// Nullable, so an absent duration is written as null rather than being indistinguishable
        /// from 0.
        /// </summary>
        [DataMember(Name = "duration", IsRequired = false)]
        public int? Duration { get; set; }
        [DataMember(Name = "receptorType", IsRequired = false)]
        public ReceptorEventType ReceptorType { get; set; }
    }
}
