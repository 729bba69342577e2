/*
 * X and Y coordinates for a receptor position; because they are doubles, unset values serialize as
 * 0.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts.Receptor
{
    [DataContract]
    public class PointData
    {
        [DataMember(Name = "x", IsRequired = false)]
        public double X { get; set; }
        [DataMember(Name = "y", IsRequired = false)]
        public double Y { get; set; }
    }
}
