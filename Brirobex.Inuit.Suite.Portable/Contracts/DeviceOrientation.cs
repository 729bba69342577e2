using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts
{
    /// <summary>
    ///     Device orientations.
    /// </summary>
    [DataContract]
    public enum DeviceOrientation
    {
        /// <summary>
        ///     Indicates portrait orientation.
        /// </summary>
        [EnumMember] Portrait = 1,

        /// <summary>
        ///     Indicates upside-down portrait orientation.
        /// </summary>
        [EnumMember] PortraitUpsideDown = 2,

        /// <summary>
        ///     Indicates landscape orientation turned left.
        /// </summary>
        [EnumMember] LandscapeLeft = 3,

        /// <summary>
        ///     Indicates landscape orientation turned right.
        /// </summary>
        [EnumMember] LandscapeRight = 4
    }
}
