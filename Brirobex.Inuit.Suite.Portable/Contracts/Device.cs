/*
 * JSON contract describing the device; every field, including height, width and DPI, is a string,
 * and the "DPI" key keeps its upper-case spelling unlike the camel-case keys.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts
{
    [DataContract]
    public class Device
    {
        [DataMember(Name = "model")]
        public string Model { get; set; }
        [DataMember(Name = "manufacturer")]
        public string Manufacturer { get; set; }
        [DataMember(Name = "os")]
        public string Os { get; set; }
        [DataMember(Name = "height")]
        public string Height { get; set; }
        [DataMember(Name = "width")]
        public string Width { get; set; }
        [DataMember(Name = "DPI")]
        public string Dpi { get; set; }
        [DataMember(Name = "firmware")]
        public string Firmware { get; set; }
    }
}
