/*
 * JSON description of one attached item by name, content type and AttachmentType; an unset name or
 * content type is written as null.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts
{
    [DataContract]
    public class Attachment
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "contentType")]
        public string ContentType { get; set; }
        [DataMember(Name = "type", IsRequired = false)]
        public AttachmentType Type { get; set; }
    }
}
