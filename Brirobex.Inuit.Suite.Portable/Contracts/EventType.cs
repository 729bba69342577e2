using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts
{
    /// <summary>
    ///     Event types that can be logged and shipped to the server.
    /// </summary>
    [DataContract]
    public enum EventType
    {
        /// <summary>
        ///     Indicates a generic type.
        /// </summary>
        [EnumMember] Generic = 0,

        /// <summary>
        ///     Indicates a session start.
        /// </summary>
        [EnumMember] SessionStart = 1,

        /// <summary>
        ///     Indicates a session end.
        /// </summary>
        [EnumMember] SessionEnd = 2,

        /// <summary>
        ///     Indicates a crash.
        /// </summary>
        [EnumMember] Crash = 3,

        /// <summary>
        ///     Indicates a memory warning.
        /// </summary>
        [EnumMember] MemoryWarning = 4,

        /// <summary>
        ///     Indicates a log message.
        /// </summary>
        [EnumMember] Log = 5,

        /// <summary>
        ///     Indicates a receptor event.
        /// </summary>
        [EnumMember] Receptor = 6
    }
}
