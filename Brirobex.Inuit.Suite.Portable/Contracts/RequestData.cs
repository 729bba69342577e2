/*
 * Top-level JSON body that groups a batch of events with the protocol version, device and session
 * ids, device details and application version; every member except Device is required when
 * deserializing.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts
{
    [DataContract]
    public class RequestData
    {
        [DataMember(Name = "protocolVersion", IsRequired = true)]
        public int ProtocolVersion { get; set; }
        [DataMember(Name = "deviceId", IsRequired = true)]
        public string DeviceId { get; set; }
        [DataMember(Name = "sessionId", IsRequired = true)]
        public string SessionId { get; set; }
        [DataMember(Name = "device", IsRequired = false)]
        public Device Device { get; set; }
        [DataMember(Name = "application", IsRequired = true)]
        public Application Application { get; set; }
        [DataMember(Name = "events", IsRequired = true)]
        public List<EventItem> Events { get; set; }

        /// <summary>
        /// Omits Application and Events; Device prints its type name because Device does not
        /// override ToString, or nothing when it is null.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ProtcolVersion: {0}, DeviceId: {1}, SessionId: {2}, Device: {3}", ProtocolVersion, DeviceId, SessionId, Device);
        }
    }
}
