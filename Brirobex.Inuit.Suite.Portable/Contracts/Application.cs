/*
 * JSON contract carrying the application version; deserializing without "version" fails because it
 * is required.
 */
using System.Runtime.Serialization;

namespace Brirobex.Inuit.Suite.Portable.Contracts
{
    [DataContract]
    public class Application
    {
        [DataMember(Name = "version", IsRequired = true)]
        public string Version { get; set; }
    }
}
