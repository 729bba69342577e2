/*
 * Wraps one catalog style for the UI. It joins the catalog's data with the device's install state
 * and with the state of any running package download. Install state comes from an InstalledStyles
 * snapshot at construction, from a re-read after Uninstall, and from a successful download.
 * Download state comes from a StyleDownload shared through StyleDownloaderService, which this
 * object subscribes to through Attach and drops on a terminal progress report. Property change
 * notifications keep bindings in step, and DownloadProgress forwards each report of the attached
 * download.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using RenderEngine.Styles.Common;
using RenderEngine.Styles.TemplateData.Downloadable;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// A style of the downloaded catalog, with its install and download state
    /// </summary>
    internal class DownloadableStyleInfo : BindableBase, IDownloadableStyle
    {
        private readonly DownloadableStyle _style;
        private readonly Uri _catalogUri;

        /// <summary>
        /// Null when the style is not installed; Installed and UpdateAvailable are both derived
        /// from it.
        /// </summary>
        private uint? _installedVersion;
        private bool _canUninstall;
        /// <summary>
        /// The download this object is subscribed to, or null; it is set only through Attach and
        /// cleared by a terminal report.
        /// </summary>
        private StyleDownload _download;
        /// <summary>
        /// Last report seen, kept after the download ends so GetProgress can return the final
        /// state; null until a download has been attached.
        /// </summary>
        private StyleDownloadProgressEventArgs _progress;

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="style">Style information of the catalog</param>
        /// <param name="catalogUri">Uri of the catalog, the paths of the style are relative to it</param>
        /// <param name="installed">Styles installed on the device</param>
        public DownloadableStyleInfo(DownloadableStyle style, Uri catalogUri, InstalledStyles installed)
        {
            _style = style;
            _catalogUri = catalogUri;
            // A catalog style without moods gets an empty array, so Moods is never null.
            Moods = (style.Moods ?? new DownloadableStyleMood[0]).Select(o => new DownloadableStyleMoodInfo(o, catalogUri)).ToArray();
            SetInstalledState(installed);

            // a download of this style may be running already (started from an earlier catalog or resumed after a restart)
            StyleDownload download = StyleDownloaderService.FindDownload(_style.GetDownloadPackageName());
            if (download != null)
            {
                Attach(download);
            }
        }

        public string DisplayName { get { return _style.DisplayName; } }
        public uint StyleId { get { return _style.StyleId; } }
        /// <summary>
        /// Relative catalog paths are resolved against the catalog uri; an empty or whitespace path
        /// yields null.
        /// </summary>
        public string ThumbnailUri { get { return StyleDownloaderService.ToUri(_catalogUri, _style.ThumbnailPath); } }
        public string VideoPreviewUri { get { return StyleDownloaderService.ToUri(_catalogUri, _style.VideoPreviewPath); } }
        public string Publisher { get { return _style.Publisher; } }
        public eStyleState StyleState { get { return _style.StyleState; } }

        public IDownloadableStyleMood[] Moods { get; private set; }

        public bool Installed { get { return _installedVersion.HasValue; } }
        /// <summary>
        /// True only when the installed version is below the catalog version, e.g. installed 2 and
        /// catalog 3; an equal or newer installed version gives false.
        /// </summary>
        public bool UpdateAvailable { get { return _installedVersion.HasValue && _installedVersion.Value < _style.StyleVersion; } }
        public bool CanUninstall { get { return _canUninstall; } }
        public bool Downloading { get { return _download != null; } }

        public event EventHandler<StyleDownloadProgressEventArgs> DownloadProgress;

        public long GetDownloadSize(eStyleDownloadFlags flags)
        {
            StylePackage package = _style.GetPackage(flags);
            // Zero when the catalog has no package for these flags, the same case in which
            // DownloadAndInstallAsync throws.
            return package != null ? package.TotalBytes : 0;
        }

        public async Task DownloadAndInstallAsync(eStyleDownloadFlags flags)
        {
            // A running download of the same package is joined rather than started twice, so two
            // catalog objects for one style share one transfer.
            StyleDownload download = StyleDownloaderService.FindDownload(_style.GetDownloadPackageName());
            if (download == null)
            {
                StylePackage package = _style.GetPackage(flags);
                if (package == null)
                {
                    throw new InvalidOperationException("The style has no package to download");
                }
                // Attached before StartDownload so the handler is in place before any report can
                // be raised.
                download = new StyleDownload(_style.GetDownloadPackageName(), package.TotalBytes);
                Attach(download);
                StyleDownloaderService.StartDownload(download, new Uri(_catalogUri, package.Path));
            }
            else
            {
                Attach(download);
            }

            try
            {
                // The await returns once the download has succeeded or failed; callers learn which
                // from GetProgress or the event, not from this task.
                await download.Task;
            }
            catch
            {
                // the failure is reported through DownloadProgress
            }
        }

        /// <summary>
        /// Only signals the download's cancellation token; the transfer then ends as DownloadFailed
        /// through the normal failure path, and Downloading turns false when that report arrives.
        /// </summary>
        public void CancelDownload()
        {
            if (_download != null)
            {
                _download.Cancel();
            }
        }

        public StyleDownloadProgressEventArgs GetProgress()
        {
            return _progress;
        }

        public async Task Uninstall()
        {
            // Install state is re-read from the library rather than cleared here, so Installed
            // stays true if the same id is also pre-installed or side-loaded.
            await TemplateLibraryService.UninstallStyleAsync(StyleId);
            SetInstalledState(await TemplateLibraryService.GetInstalledStylesAsync());
        }

        /// <summary>
        /// Reads the installed version of this style from the installed styles, the one GetAvailableStylesAsync lists
        /// </summary>
        private void SetInstalledState(InstalledStyles installed)
        {
            // Side-loaded styles are searched first, so when one id appears in several lists the
            // side-loaded version is the one used.
            InstalledStyle found = installed.SideLoadedStyles
                .Concat(installed.DownloadedStyles)
                .Concat(installed.PreInstalledStyles)
                .FirstOrDefault(o => o.Style.Id == StyleId);

            _installedVersion = found != null ? found.Style.Version : (uint?)null;

            // only downloaded styles can be removed, and never the 'No-Theme' style
            _canUninstall = StyleId != 41000 && installed.DownloadedStyles.Any(o => o.Style.Id == StyleId);

            OnInstalledStateChanged();
        }

        private void OnInstalledStateChanged()
        {
            OnPropertyChanged("Installed");
            OnPropertyChanged("UpdateAvailable");
            OnPropertyChanged("CanUninstall");
        }

        private void Attach(StyleDownload download)
        {
            // Stops a second subscription when both the constructor and DownloadAndInstallAsync
            // attach the same download, which would otherwise raise every report twice.
            if (_download == download)
            {
                return;
            }

            _download = download;
            // Takes the download's latest report so GetProgress is current right away, not only
            // after the next report.
            _progress = download.Progress;
            download.ProgressChanged += OnDownloadProgress;
            OnPropertyChanged("Downloading");
        }

        private void OnDownloadProgress(object sender, StyleDownloadProgressEventArgs e)
        {
            _progress = e;

            // Both terminal states unsubscribe and clear the download, so a later
            // DownloadAndInstallAsync starts fresh; only success changes install state.
            if (e.State == eDownloadState.DownloadSucceeded || e.State == eDownloadState.DownloadFailed)
            {
                StyleDownload download = (StyleDownload)sender;
                download.ProgressChanged -= OnDownloadProgress;
                _download = null;

                if (e.State == eDownloadState.DownloadSucceeded)
                {
                    // The version of the style just installed becomes the installed version, so
                    // UpdateAvailable turns false without re-reading the library.
                    _installedVersion = download.Style.Version;
                    _canUninstall = StyleId != 41000;
                    OnInstalledStateChanged();
                }

                OnPropertyChanged("Downloading");
            }

            // Raised last so handlers already see Installed and Downloading updated; the local
            // copy keeps a concurrent unsubscribe from nulling the delegate between check and
            // call.
            EventHandler<StyleDownloadProgressEventArgs> handler = DownloadProgress;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    /// <summary>
    /// A mood of a style of the downloaded catalog
    /// </summary>
    internal class DownloadableStyleMoodInfo : IDownloadableStyleMood
    {
        private readonly DownloadableStyleMood _mood;
        private readonly Uri _catalogUri;

        public DownloadableStyleMoodInfo(DownloadableStyleMood mood, Uri catalogUri)
        {
            _mood = mood;
            _catalogUri = catalogUri;
        }

        public string DisplayName { get { return _mood.DisplayName; } }
        public string ThumbnailUri { get { return StyleDownloaderService.ToUri(_catalogUri, _mood.ThumbnailPath); } }
        public string SmallVideoPreviewUri { get { return StyleDownloaderService.ToUri(_catalogUri, _mood.SmallVideoPreviewPath); } }
        public string LargeVideoPreviewUri { get { return StyleDownloaderService.ToUri(_catalogUri, _mood.LargeVideoPreviewPath); } }
    }
}
