using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Windows.Storage;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Bit flags that combine, e.g. 1 | 4 = 5 asks for the style preview and the large mood
    /// previews.
    /// </summary>
    [Flags]
    public enum eStyleDownloadFlags
    {
        DownloadStylePreview = 1,
        DownloadSmallMoodPreview = 2,
        DownloadLargeMoodPreview = 4
    }

    /// <summary>
    /// Each member has a fixed number, so reordering members does not change the stored value.
    /// </summary>
    internal enum eStylePackageFileType
    {
        Content = 0,
        Thumbnail = 1,
        MoodVideoPreviewSmall = 2,
        MoodVideoPreviewLarge = 3,
        StyleVideoPreview = 4
    }

    /// <summary>
    /// DownloadSucceeded and DownloadFailed are the final states.
    /// </summary>
    public enum eDownloadState
    {
        DownloadingFiles,
        Installing,
        DownloadSucceeded,
        DownloadFailed
    }

    public interface IDownloadableStyleMood
    {
        string DisplayName { get; }
        string ThumbnailUri { get; }
        string SmallVideoPreviewUri { get; }
        string LargeVideoPreviewUri { get; }
    }

    /// <summary>
    /// Raises PropertyChanged, so bindings can follow the install and download state.
    /// </summary>
    public interface IDownloadableStyle : INotifyPropertyChanged
    {
        string DisplayName { get; }
        uint StyleId { get; }
        string ThumbnailUri { get; }
        string VideoPreviewUri { get; }
        string Publisher { get; }

        IDownloadableStyleMood[] Moods { get; }

        Boolean Installed { get; }
        Boolean UpdateAvailable { get; }
        Boolean CanUninstall { get; }
        Boolean Downloading { get; }
        /// <summary>
        /// The size depends on which optional previews the flags include, so each combination gives
        /// its own figure.
        /// </summary>
        Int64 GetDownloadSize(eStyleDownloadFlags flags);
        Task Uninstall();

        eStyleState StyleState { get; }

        /// <summary>
        /// Begins the process of downloading and installing the style. Listen to the DownloadProgress event for progress information.
        /// </summary>
        /// <returns></returns>
        Task DownloadAndInstallAsync(eStyleDownloadFlags flags);

        /// <summary>
        /// Cancels any downloadng happening at the moment
        /// </summary>
        void CancelDownload();

        /// <summary>
        /// Returns download progress information
        /// </summary>
        /// <returns></returns>
        StyleDownloadProgressEventArgs GetProgress();

        /// <summary>
        /// Reports back download progress information
        /// </summary>
        event EventHandler<StyleDownloadProgressEventArgs> DownloadProgress;
    }
}
