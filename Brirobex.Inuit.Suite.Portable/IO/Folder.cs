/*
 * Represents a named subfolder of a parent StorageFolder. The subfolder is created on first use
 * and then cached. Listing, counting and opening files all go through GetFolderAsync. OpenFile
 * blocks on the async calls, while the other members can be awaited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Storage;

namespace Brirobex.Inuit.Suite.Portable.IO
{
    /// <summary>
    ///     A folder in the app's storage.
    /// </summary>
    internal class Folder : IFolder
    {
        private readonly StorageFolder _parent;
        /// <summary>
        /// Stays null until GetFolderAsync resolves the folder for the first time.
        /// </summary>
        private StorageFolder _folder;

        public Folder(StorageFolder parent, string name)
        {
            _parent = parent;
            Name = name;
        }

        public string Name { get; private set; }

        public async Task<int> GetFileCountAsync()
        {
            var files = await GetAllFilesAsync().ConfigureAwait(false);
            // Counting lists every file and wraps each one in a File, so the cost grows with the
            // number of files.
            return files.Count;
        }

        public IFile OpenFile(string name)
        {
            var folder = GetFolderAsync().Result;
            // OpenIfExists returns the existing file with this name or creates an empty one, so
            // repeated calls with the same name reach the same file.
            var storageFile = folder.CreateFileAsync(name, CreationCollisionOption.OpenIfExists).AsTask().Result;
            return new File(storageFile);
        }

        public async Task<IList<IFile>> GetAllFilesAsync()
        {
            var folder = await GetFolderAsync().ConfigureAwait(false);
            var files = await folder.GetFilesAsync().AsTask().ConfigureAwait(false);
            return files.Select(f => (IFile) new File(f)).ToList();
        }

        private async Task<StorageFolder> GetFolderAsync()
        {
            if (_folder != null)
            {
                return _folder;
            }

            // OpenIfExists creates the folder only when it is missing; the result is cached so
            // later calls skip the storage lookup.
            return _folder = await _parent.CreateFolderAsync(Name, CreationCollisionOption.OpenIfExists).AsTask().ConfigureAwait(false);
        }
    }
}
