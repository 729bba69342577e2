using System.Threading.Tasks;
using Brirobex.Inuit.Suite.Portable.IO;

namespace Brirobex.Inuit.Suite.Portable.Uploader
{
    /// <summary>
    ///     Generates upload content from a file on disk.
    /// </summary>
    internal interface IUploadContentProvider
    {
        /// <summary>
        /// The JSON provider returns null when the file has no events or cannot be read.
        /// </summary>
        Task<UploadContent> Generate(IFile file);
    }
}
