/*
 * Tumivut payload of an event, split into BasicData and AdditionalData, each written as a nested
 * JSON object.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts.Tumivut
{
    [DataContract]
    public class TumivutData
    { 
        [DataMember(Name = "basic")]
        public BasicData Basic { get; set; }
        [DataMember(Name = "additional")]
        public AdditionalData Additional { get; set; }
    }
}
