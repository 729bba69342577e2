/*
 * Groups the network and device state for a Tumivut payload as NetworkInfo and DeviceInfo objects.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts.Tumivut
{
    [DataContract]
    public class AdditionalData
    {
        [DataMember(Name = "network")]
        public NetworkInfo Network { get; set; }
        [DataMember(Name = "deviceInfo")]
        public DeviceInfo DeviceInfo { get; set; }
    }
}
