using System;
using System.Threading;
using System.Threading.Tasks;
using Windows.Networking.BackgroundTransfer;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// A style package being downloaded and installed, started from the catalog or re-attached after a restart
    /// </summary>
    internal class StyleDownload
    {
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

        public StyleDownload(string packageName, long totalBytes)
        {
            PackageName = packageName;
            TotalBytes = totalBytes;
        }

        /// <summary>
        /// Name of the package: "{StyleId:D08}.{StyleVersion:D03}", also the name of the style's folder in LocalFolder\Templates
        /// </summary>
        public string PackageName { get; private set; }

        public long TotalBytes { get; set; }

        /// <summary>
        /// Completes with the installed style
        /// </summary>
        public Task<IStyle> Task { get; set; }

        /// <summary>
        /// The installed style, set before DownloadSucceeded is reported
        /// </summary>
        public Style Style { get; set; }

        /// <summary>
        /// Null until Report is first called.
        /// </summary>
        public StyleDownloadProgressEventArgs Progress { get; private set; }

        public CancellationToken CancellationToken
        {
            get { return _cancellation.Token; }
        }

        public event EventHandler<StyleDownloadProgressEventArgs> ProgressChanged;

        public void Cancel()
        {
            // Only signals CancellationToken; work watching that token must stop itself.
            _cancellation.Cancel();
        }

        public void Report(eDownloadState state, long bytesDownloaded, int installProgress, Exception error, BackgroundTransferStatus status)
        {
            // Progress is replaced before handlers run, so they see this report. TotalBytes is
            // read now, so changing it affects only later reports.
            Progress = new StyleDownloadProgressEventArgs(state, TotalBytes, bytesDownloaded, installProgress, error, status);

            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot cause a NullReferenceException.
            EventHandler<StyleDownloadProgressEventArgs> handler = ProgressChanged;
            if (handler != null)
            {
                handler(this, Progress);
            }
        }
    }
}
