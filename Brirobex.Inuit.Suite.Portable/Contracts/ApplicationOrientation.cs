using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts
{
    /// <summary>
    ///     Application orientations.
    /// </summary>
    [DataContract]
    public enum ApplicationOrientation
    {
        /// <summary>
        ///     Indicates portrait orientation.
        /// </summary>
        [EnumMember] Portrait = 1,

        /// <summary>
        ///     Indicates landscape orientation.
        /// </summary>
        [EnumMember] Landscape = 3
    }
}
