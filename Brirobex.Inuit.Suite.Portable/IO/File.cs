/*
 * Adapts a WinRT StorageFile to IFile by exposing delete and open as awaitable tasks, and bases
 * equality on the file name alone, compared without regard to case.
 */
using System;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Storage.Streams;

namespace Brirobex.Inuit.Suite.Portable.IO
{
    /// <summary>
    ///     A file in the app's storage.
    /// </summary>
    internal class File : IFile
    {
        private readonly StorageFile _file;

        public File(StorageFile file)
        {
            _file = file;
        }

        public string Name
        {
            get { return _file.Name; }
        }

        public async Task DeleteAsync()
        {
            await _file.DeleteAsync().AsTask().ConfigureAwait(false);
        }

        public async Task<IRandomAccessStream> OpenReadAsync()
        {
            return await _file.OpenReadAsync().AsTask().ConfigureAwait(false);
        }

        public async Task<IRandomAccessStream> OpenWriteAsync()
        {
            // The stream is opened for reading and writing, so callers can append to the file and
            // also read it back.
            return await _file.OpenAsync(FileAccessMode.ReadWrite).AsTask().ConfigureAwait(false);
        }

        public bool Equals(IFile other)
        {
            // Only the name is compared, using OrdinalIgnoreCase, so "a.log" and "A.LOG" count as
            // equal; the file's folder is not part of the comparison.
            return other != null && string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IFile);
        }

        public override int GetHashCode()
        {
            // Uses the same case-insensitive comparer as Equals, so equal files always get equal
            // hash codes.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Name);
        }
    }
}
