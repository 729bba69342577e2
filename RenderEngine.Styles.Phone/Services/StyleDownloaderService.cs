/*
 * Fetches and parses the style catalog, then runs each package download as a background transfer
 * followed by an install. A download is registered by package name in a shared dictionary from
 * start until Finish, which is how DownloadableStyleInfo objects find and join a running transfer.
 * TransferAndInstallAsync is the common path for new and resumed transfers: report
 * DownloadingFiles, transfer, report Installing, unzip into the templates folder, load and
 * register the style, delete the zip, then Finish. Every failure on that path goes through Finish
 * with DownloadFailed and is rethrown. ResumeDownloadsAsync rebuilds registrations after a restart
 * from the transfers still in the transfer group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using RenderEngine.Styles.TemplateData;
using RenderEngine.Styles.TemplateData.Downloadable;
using Windows.Foundation;
using Windows.Networking.BackgroundTransfer;
using Windows.Storage;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Downloads the catalog of styles and downloads and installs style packages.
    /// A package is a zip archive of the style folder (the style's xml and assets at the root of the archive);
    /// it is unpacked into LocalFolder\Templates\{StyleId:D08}.{StyleVersion:D03}
    /// </summary>
    internal static class StyleDownloaderService
    {
        #region Private data members

        private const string TemplatesFolderName = "Templates";
        private const string DownloadsFolderName = "StyleDownloads";
        /// <summary>
        /// Shared by DownloadAsync and AttachDownloadsAsync; only transfers created in this group
        /// are found again after a restart.
        /// </summary>
        private const string TransferGroupName = "RenderEngine.Styles";

        /// <summary>
        /// Running downloads by package name
        /// </summary>
        private static readonly Dictionary<string, StyleDownload> _downloads = new Dictionary<string, StyleDownload>();

        /// <summary>
        /// Set by ResumeDownloadsAsync; while it is null, WaitForResumeDownloadsToComplete returns
        /// at once.
        /// </summary>
        private static Task _resumeTask;

        #endregion

        #region Catalog

        /// <summary>
        /// Downloads the catalog (a DownloadableStyleCatalog2 xml) from the given uri.
        /// The paths in the catalog (thumbnails, previews, packages) are relative to that uri.
        /// </summary>
        public static async Task<IStyleCatalog> DownloadStyleCatalogAsync(string serverUri)
        {
            Uri catalogUri = new Uri(serverUri);
            DownloadableStyleCatalog2 catalog = await LoadCatalogAsync(catalogUri);
            // Installed styles are read once and shared by every style object, each of which
            // derives its own install state from this snapshot.
            InstalledStyles installed = await TemplateLibraryService.GetInstalledStylesAsync();
            return CreateCatalog(catalog, catalogUri, installed);
        }

        internal static async Task<DownloadableStyleCatalog2> LoadCatalogAsync(Uri catalogUri)
        {
            // The response stream is deserialized in one pass; a network or xml error propagates
            // to the caller.
            using (HttpClient client = new HttpClient())
            using (Stream stream = await client.GetStreamAsync(catalogUri))
            {
                XmlSerializer ser = new XmlSerializer(typeof(DownloadableStyleCatalog2));
                return (DownloadableStyleCatalog2)ser.Deserialize(stream);
            }
        }

        internal static StyleCatalog CreateCatalog(DownloadableStyleCatalog2 catalog, Uri catalogUri, InstalledStyles installed)
        {
            IDownloadableStyle[] styles = (catalog.Styles ?? new List<DownloadableStyle>())
                .Select(o => (IDownloadableStyle)new DownloadableStyleInfo(o, catalogUri, installed))
                .ToArray();

            // Categories list style ids, and each id maps to the style object already created, so
            // a style in two categories is the same instance; ids missing from the catalog are
            // dropped and the listed order is kept.
            IStyleCategory[] categories = (catalog.Categories ?? new List<StyleCategory>())
                .Select(c => (IStyleCategory)new StyleCategoryInfo(c,
                    (c.Styles ?? new List<uint>())
                        .Select(id => styles.FirstOrDefault(s => s.StyleId == id))
                        .Where(s => s != null)
                        .ToArray()))
                .ToArray();

            return new StyleCatalog(styles, categories);
        }

        /// <summary>
        /// Resolves a path of the catalog against the catalog's uri
        /// </summary>
        internal static string ToUri(Uri catalogUri, string path)
        {
            // Standard Uri resolution applies, so a relative path replaces the last segment of the
            // catalog uri; empty or whitespace paths give null.
            return string.IsNullOrWhiteSpace(path) ? null : new Uri(catalogUri, path).ToString();
        }

        #endregion

        #region Downloads

        internal static StyleDownload FindDownload(string packageName)
        {
            // Every access to the registry takes this lock, since registration and removal happen
            // in async continuations.
            lock (_downloads)
            {
                StyleDownload download;
                return _downloads.TryGetValue(packageName, out download) ? download : null;
            }
        }

        /// <summary>
        /// Starts the background download of a style package
        /// </summary>
        internal static void StartDownload(StyleDownload download, Uri packageUri)
        {
            lock (_downloads)
            {
                // Registered before the transfer begins so FindDownload already returns it; a
                // download with the same package name replaces the entry.
                _downloads[download.PackageName] = download;
            }

            download.Task = DownloadAsync(download, packageUri);
        }

        private static async Task<IStyle> DownloadAsync(StyleDownload download, Uri packageUri)
        {
            DownloadOperation operation = null;
            try
            {
                StorageFolder folder = await ApplicationData.Current.LocalFolder.CreateFolderAsync(DownloadsFolderName, CreationCollisionOption.OpenIfExists);
                // The zip is named after the package, and AttachDownloadsAsync recovers the
                // package name from this file name after a restart, so the two must stay in step.
                // ReplaceExisting discards a file left by an earlier attempt.
                StorageFile file = await folder.CreateFileAsync(download.PackageName + ".zip", CreationCollisionOption.ReplaceExisting);

                BackgroundDownloader downloader = new BackgroundDownloader();
                downloader.TransferGroup = BackgroundTransferGroup.CreateGroup(TransferGroupName);
                operation = downloader.CreateDownload(packageUri, file);
            }
            catch (Exception e)
            {
                // Setup failures are reported like transfer failures, which also removes the
                // registration, and are then rethrown to whoever awaits the Task.
                Finish(download, eDownloadState.DownloadFailed, 0, e, BackgroundTransferStatus.Error);
                throw;
            }

            // StartAsync begins a new transfer, while AttachAsync in AttachDownloadsAsync joins
            // one already running; both then go through TransferAndInstallAsync.
            return await TransferAndInstallAsync(download, operation, operation.StartAsync());
        }

        /// <summary>
        /// Re-attaches the style downloads that were interrupted by a restart
        /// </summary>
        public static async Task<Task<IStyle>[]> ResumeDownloadsAsync()
        {
            Task<Task<IStyle>[]> resumeTask = AttachDownloadsAsync();
            // Stored before awaiting so WaitForResumeDownloadsToComplete can wait for this run
            // while it is still in progress.
            _resumeTask = resumeTask;
            return await resumeTask;
        }

        private static async Task<Task<IStyle>[]> AttachDownloadsAsync()
        {
            IReadOnlyList<DownloadOperation> operations = await BackgroundDownloader.GetCurrentDownloadsForTransferGroupAsync(BackgroundTransferGroup.CreateGroup(TransferGroupName));

            List<Task<IStyle>> tasks = new List<Task<IStyle>>();
            foreach (DownloadOperation operation in operations)
            {
                // TotalBytesToReceive can be zero while the size is unknown; the progress callback
                // replaces it once a positive size arrives.
                StyleDownload download = new StyleDownload(Path.GetFileNameWithoutExtension(operation.ResultFile.Name), (long)operation.Progress.TotalBytesToReceive);
                lock (_downloads)
                {
                    _downloads[download.PackageName] = download;
                }

                // One task per resumed transfer; each completes after its install or faults, just
                // as a new download does.
                download.Task = TransferAndInstallAsync(download, operation, operation.AttachAsync());
                tasks.Add(download.Task);
            }

            return tasks.ToArray();
        }

        /// <summary>
        /// Waits until the interrupted downloads are attached again, so that the installed styles are read after that
        /// </summary>
        public static async Task WaitForResumeDownloadsToComplete()
        {
            if (_resumeTask != null)
            {
                try
                {
                    // Failures of the resume are ignored here; the wait only orders later reads
                    // after the re-attachment.
                    await _resumeTask;
                }
                catch
                {
                }
            }
        }

        private static async Task<IStyle> TransferAndInstallAsync(StyleDownload download, DownloadOperation operation, IAsyncOperationWithProgress<DownloadOperation, DownloadOperation> transfer)
        {
            try
            {
                // This first report sets the state to DownloadingFiles, which the progress filter
                // below requires before it forwards anything.
                download.Report(eDownloadState.DownloadingFiles, (long)operation.Progress.BytesReceived, 0, null, operation.Progress.Status);

                Progress<DownloadOperation> progress = new Progress<DownloadOperation>(o =>
                {
                    // a report that arrives late, after the install has begun, is dropped
                    if (download.Progress.State == eDownloadState.DownloadingFiles)
                    {
                        if (o.Progress.TotalBytesToReceive > 0)
                        {
                            download.TotalBytes = (long)o.Progress.TotalBytesToReceive;
                        }
                        download.Report(eDownloadState.DownloadingFiles, (long)o.Progress.BytesReceived, 0, null, o.Progress.Status);
                    }
                });
                // Cancelling the download's token ends this await with an exception, which the
                // catch turns into DownloadFailed.
                await transfer.AsTask(download.CancellationToken, progress);

                download.Report(eDownloadState.Installing, download.TotalBytes, 0, null, operation.Progress.Status);

                // The target folder is named after the package, matching the name of the zip.
                string folderPath = Path.Combine(ApplicationData.Current.LocalFolder.Path, TemplatesFolderName, download.PackageName);
                using (Stream package = File.OpenRead(operation.ResultFile.Path))
                {
                    await ExtractPackageAsync(package, folderPath,
                        p => download.Report(eDownloadState.Installing, download.TotalBytes, p, null, operation.Progress.Status));
                }
                download.Style = await InstallStyleAsync(folderPath);

                // The zip is deleted only after the style is registered; a failure before this
                // point leaves the cleanup to the catch.
                await operation.ResultFile.DeleteAsync();

                Finish(download, eDownloadState.DownloadSucceeded, download.TotalBytes, null, operation.Progress.Status);
                return download.Style;
            }
            catch (Exception e)
            {
                // Finish runs before the cleanup so listeners get the failure even if deleting the
                // file fails; delete errors are swallowed so the original exception is the one
                // rethrown.
                Finish(download, eDownloadState.DownloadFailed, (long)operation.Progress.BytesReceived, e, operation.Progress.Status);
                try
                {
                    await operation.ResultFile.DeleteAsync();
                }
                catch
                {
                }
                throw;
            }
        }

        private static void Finish(StyleDownload download, eDownloadState state, long bytesDownloaded, Exception error, BackgroundTransferStatus status)
        {
            lock (_downloads)
            {
                // Removed before the final report so handlers that react to it, for example by
                // starting the download again, find no stale entry. Install progress is reported
                // as 100 on success and 0 on failure.
                _downloads.Remove(download.PackageName);
            }

            download.Report(state, bytesDownloaded, state == eDownloadState.DownloadSucceeded ? 100 : 0, error, status);
        }

        #endregion

        #region Install

        /// <summary>
        /// Unpacks a style package (zip archive of the style folder) into the given folder
        /// </summary>
        internal static async Task ExtractPackageAsync(Stream package, string folderPath, Action<int> installProgress)
        {
            // Entries are written in archive order, and progress counts entries, not bytes.
            using (ZipArchive archive = new ZipArchive(package, ZipArchiveMode.Read))
            {
                int count = archive.Entries.Count;
                int done = 0;
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    // Each entry path is normalised and must start with the target folder plus a
                    // separator, so a name such as ../x that resolves outside the folder aborts
                    // the install with InvalidDataException.
                    string path = Path.GetFullPath(Path.Combine(folderPath, entry.FullName));
                    if (!path.StartsWith(Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                    {
                        throw new InvalidDataException("The package entry " + entry.FullName + " is outside the style folder");
                    }
                    // An entry whose name part is empty, e.g. assets/, is a folder entry.
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        // folder entry
                        Directory.CreateDirectory(path);
                    }
                    else
                    {
                        // The parent folder is created here as well, since an archive may list a
                        // file before or without its folder entry.
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        using (Stream source = entry.Open())
                        using (Stream target = File.Create(path))
                        {
                            await source.CopyToAsync(target);
                        }
                    }

                    // Percentage of entries done, using integer division: with 3 entries the
                    // reports are 33, 66 and 100. An empty archive reports nothing.
                    installProgress(++done * 100 / count);
                }
            }
        }

        /// <summary>
        /// Loads the style of an unpacked package folder and adds it to the installed styles
        /// </summary>
        private static async Task<Style> InstallStyleAsync(string folderPath)
        {
            // GetFiles searches only the top level, and Single throws unless exactly one xml file
            // is there, which fails the download.
            string xmlFile = Directory.GetFiles(folderPath, "*.xml").Single();
            StyleTemplate template = await StyleTemplate.LoadAsync(await StorageFile.GetFileFromPathAsync(xmlFile));

            Style style = new Style(template, xmlFile, LocalizationService.LanguageCode, true);
            // The library learns of the style before Finish reports DownloadSucceeded.
            await TemplateLibraryService.NewStyleInstalledAsync(style);
            return style;
        }

        #endregion
    }
}
