/*
 * Device state for a Tumivut payload: GPS, battery, power source and the device and application
 * orientations; the nullable members serialize as null when not read, unlike the two orientation
 * enums.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts.Tumivut
{
    [DataContract]
    public class DeviceInfo
    {
        [DataMember(Name = "gpsActive")]
        public bool? GpsActive { get; set; }
        [DataMember(Name = "batteryLevel")]
        public int? BatteryLevel { get; set; }
        [DataMember(Name = "powerSource")]
        public string PowerSource { get; set; }
        [DataMember(Name = "deviceOrientation")]
        public DeviceOrientation DeviceOrientation { get; set; }
        [DataMember(Name = "applicationOrientation")]
        public ApplicationOrientation ApplicationOrientation { get; set; }
    }
}
