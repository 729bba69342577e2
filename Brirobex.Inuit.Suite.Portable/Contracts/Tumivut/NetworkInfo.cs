/*
 * Network connection flags and signal strength; the bools are nullable, so a flag
 * NetworkInfoProvider does not set, such as Wireless on a mobile link, serializes as null rather
 * than false.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts.Tumivut
{
    [DataContract]
    public sealed class NetworkInfo
    {
        [DataMember(Name = "operator")]
        public string Operator { get; set; }
        [DataMember(Name = "mobile")]
        public bool? Mobile { get; set; }
        [DataMember(Name = "roaming")]
        public bool? Roaming { get; set; }
        [DataMember(Name = "wireless")]
        public bool? Wireless { get; set; }
        [DataMember(Name = "mobileSignal")]
        public int? MobileSignal { get; set; }
    }
}
