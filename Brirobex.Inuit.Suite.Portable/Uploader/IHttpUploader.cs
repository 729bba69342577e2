using System.IO;
using System.Threading.Tasks;
using Brirobex.Inuit.Suite.Portable.IO;

namespace Brirobex.Inuit.Suite.Portable.Uploader
{
    /// <summary>
    ///     Uploads log files to an HTTP endpoint.
    /// </summary>
    interface IHttpUploader
    {
        /// <summary>
        ///     Uploads a batch of data items.
        /// </summary>
        /// <returns>True if the upload succeeded.</returns>
        Task<bool> UploadData(Stream data, string contentType);
    }
}
