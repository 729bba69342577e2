using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts.Receptor
{
    /// <summary>
    ///     Receptor event types.
    /// </summary>
    [DataContract]
    public enum ReceptorEventType
    {
        /// <summary>
        ///     Invalid.
        /// </summary>
        [EnumMember] Invalid = 0,

        /// <summary>
        ///     Indicates content being loaded.
        /// </summary>
        [EnumMember] ContentLoaded = 1,

        /// <summary>
        ///     Indicates a navigation to a screen.
        /// </summary>
        [EnumMember] NavigatedTo = 2,

        /// <summary>
        ///     Indicates navigation away from a screen.
        /// </summary>
        [EnumMember] NavigatedFrom = 3,

        /// <summary>
        ///     Indicates a tap event.
        /// </summary>
        [EnumMember] Tap = 4
    }
}
