/*
 * Declares a file uploader contract: files are queued singly or as a list, and Upload completes
 * with a boolean result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brirobex.Inuit.Suite.Portable.IO;

namespace Brirobex.Inuit.Suite.Portable.Uploader
{
    /// <summary>
    ///     Uploads files.
    /// </summary>
    interface IFileUploader
    {
        Task<bool> Upload();
        void AddToQueue(IFile file);
         void InitUpload(IList<IFile> files);
    }
}
