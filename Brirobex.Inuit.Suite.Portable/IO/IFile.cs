using System;
using System.Threading.Tasks;
using Windows.Storage.Streams;

namespace Brirobex.Inuit.Suite.Portable.IO
{
    /// <summary>
    ///     Abstraction for a file.
    /// </summary>
    internal interface IFile : IEquatable<IFile>
    {
        /// <summary>
        ///     Gets the name of the file.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     Deletes the file.
        /// </summary>
        Task DeleteAsync ();

        /// <summary>
        ///     Opens a readable stream to the file.
        /// </summary>
        /// <returns>IRandomAccessStream.</returns>
        Task<IRandomAccessStream> OpenReadAsync ();

        /// <summary>
        ///     Opens a writable stream to the file.
        /// </summary>
        /// <returns>IRandomAccessStream.</returns>
        Task<IRandomAccessStream> OpenWriteAsync ();
    }
}
