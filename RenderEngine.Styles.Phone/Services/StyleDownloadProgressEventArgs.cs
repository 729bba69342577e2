/*
 * Holds a snapshot of a style download's state, byte counts, error and transfer status, and
 * derives download, install and combined percentages from them once, at construction.
 */
using System;
using Windows.Networking.BackgroundTransfer;

namespace RenderEngine.Styles.Services
{
    public class StyleDownloadProgressEventArgs : EventArgs
    {
        public eDownloadState State { get; private set; }
        public int Progress { get; private set; }
        public long TotalBytes { get; private set; }
        public long BytesDownloaded { get; private set; }
        public Exception Error { get; private set; }

        public int DownloadProgress { get; private set; }
        public int InstallProgress { get; private set; }

        public BackgroundTransferStatus BackgroundTransferStatus { get; private set; }

        internal StyleDownloadProgressEventArgs(eDownloadState state, long totalBytes, long bytesDownloaded, int installProgress, Exception error, BackgroundTransferStatus backgroundTransferStatus)
        {
            State = state;
            TotalBytes = totalBytes;
            BytesDownloaded = bytesDownloaded;
            Error = error;

            // A zero total yields 0 instead of dividing by zero, and multiplying before dividing
            // keeps integer precision: 512 of 2048 bytes gives 25.
            DownloadProgress = (int)(totalBytes > 0 ? (bytesDownloaded * 100) / totalBytes : 0);
            InstallProgress = installProgress;
            // Download weighs 85% and install 10%, so the sum tops out at 95: download 100 and
            // install 50 give (8500 + 500) / 100 = 90.
            Progress = ((DownloadProgress * 85) + (InstallProgress * 10)) / 100;

            // Only a succeeded state reaches 100.
            if (state == eDownloadState.DownloadSucceeded)
                Progress = 100;

            BackgroundTransferStatus = backgroundTransferStatus;
        }
    }
}
