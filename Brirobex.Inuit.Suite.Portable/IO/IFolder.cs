using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brirobex.Inuit.Suite.Portable.IO
{
    /// <summary>
    ///     Implements a folder abstraction for PCL space.
    /// </summary>
    internal interface IFolder
    {
        /// <summary>
        ///     Gets the name of the folder.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     Counts the nunber of files in this folder.
        /// </summary>
        Task<int> GetFileCountAsync ();

        /// <summary>
        ///     Opens a stream to an existing file.
        /// </summary>
        /// <param name="name">Name of the file.</param>
        /// <returns>IFile or null if not found.</returns>
        IFile OpenFile (string name);

        /// <summary>
        ///     Retrieves all existing files.
        /// </summary>
        /// <returns>An array of files.</returns>
        Task<IList<IFile>> GetAllFilesAsync ();
    }
}
