/*
 * Keeps the lists of pre-installed, downloaded and side-loaded styles plus a language code, and
 * stores the whole object as XML in the app's local folder. Each public SaveAsync or LoadAsync
 * call takes a static lock, chains its work after the last queued save or load, and records its
 * own task as the new tail. File accesses therefore run one at a time in call order. Failures come
 * back as false from a save or null from a load rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Storage.Streams;

namespace RenderEngine.Styles.Services {
	public class InstalledStyles {
		public string LanguageCode { get; set; }
		public List<InstalledStyle> PreInstalledStyles { get; set; }
		public List<InstalledStyle> DownloadedStyles { get; set; }
		public List<InstalledStyle> SideLoadedStyles { get; set; }

		private const string _fileName = "installedStylesCache4.xml";

		public InstalledStyles() {
			PreInstalledStyles = new List<InstalledStyle>();
			DownloadedStyles = new List<InstalledStyle>();
			SideLoadedStyles = new List<InstalledStyle>();
		}

		public async Task<bool> SaveAsync() {
			Task<bool> saveTask;
			// The tail is read and replaced under the lock, so two concurrent callers cannot both
			// chain onto the same previous task.
			lock (_saveLoadLock) {
				Task previousTask = _saveLoadTask;
				_saveLoadTask = saveTask = SaveAsync(previousTask);
			}
			bool result = await saveTask;
			lock (_saveLoadLock) {
				// Clears the tail only if no later call has replaced it; otherwise the newer task
				// stays so that following calls still wait for it.
				if (_saveLoadTask == saveTask) {
					_saveLoadTask = null;
				}
			}
			return result;
		}
		private async Task<bool> SaveAsync(Task pendingSaveLoadTask) {
			if (pendingSaveLoadTask != null) {
				try {
					await pendingSaveLoadTask; // just wait for old task to complete, but throw away it's result, make sure nothing stops us from chaining a new upon the old
				}
				catch { }
			}

			IRandomAccessStream stream = null;
			IOutputStream outputStream = null;
			StorageFile file = null;
			try {
				// ReplaceExisting starts from an empty file, so a shorter serialization leaves no
				// stale bytes from an earlier cache.
				file = await ApplicationData.Current.LocalFolder.CreateFileAsync(_fileName, CreationCollisionOption.ReplaceExisting);
				stream = await file.OpenAsync(FileAccessMode.ReadWrite);
				outputStream = stream.GetOutputStreamAt(0);
				var ser = new XmlSerializer(typeof(InstalledStyles));
				ser.Serialize(outputStream.AsStreamForWrite(), this);
				await outputStream.FlushAsync();
				stream.Dispose();
				outputStream.Dispose();
				return true;
			}
			catch {
				if (stream != null) {
					stream.Dispose();
				}
				if (outputStream != null) {
					outputStream.Dispose();
				}
			}

			// Reached only when writing failed; the possibly partial file is deleted so a later
			// LoadAsync finds no file and returns null.
			if (file != null) {
				try {
					await file.DeleteAsync();
				}
				catch { }
			}

			return false;
		}

		/// <summary>
		/// Loads the file containing the styles. installedStylesCache4.xml
		/// </summary>
		public static async Task<InstalledStyles> LoadAsync() {
			Task<InstalledStyles> loadTask;
			lock (_saveLoadLock) {
				Task previousTask = _saveLoadTask;
				_saveLoadTask = loadTask = LoadAsync(previousTask);
			}
			InstalledStyles result = await loadTask;
			lock (_saveLoadLock) {
				if (_saveLoadTask == loadTask) {
					_saveLoadTask = null;
				}
			}
			return result;
		}
		private async static Task<InstalledStyles> LoadAsync(Task pendingSaveLoadTask) {
			if (pendingSaveLoadTask != null) {
				try {
					await pendingSaveLoadTask;// just wait for old task to complete, but throw away it's result, make sure nothing stops us from chaining a new upon the old
				}
				catch { }
			}
			// A missing file, an unreadable stream or XML that does not match this type all end in
			// the catch and give null.
			try {
				StorageFile file = await ApplicationData.Current.LocalFolder.GetFileAsync(_fileName);
				using (var stream = await file.OpenReadAsync()) {
					var ser = new XmlSerializer(typeof(InstalledStyles));
					return (InstalledStyles)ser.Deserialize(stream.AsStreamForRead());
				}
			}
			catch {
			}

			return null;
		}

		private static object _saveLoadLock = new object();
		/// <summary>
		/// Static, so saves and loads from every instance share one chain.
		/// </summary>
		private static Task _saveLoadTask = null;

	}
}
