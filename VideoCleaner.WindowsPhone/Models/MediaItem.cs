using System;
using Windows.Storage;

namespace VideoCleaner.Models
{
    public class MediaItem : IDisposable
    {
        public Brirobex_Inuit_Media_WindowsPhone.MediaItem Video { get; set; }
        public DateTimeOffset DateCreated { get; set; }
        public uint Width { get; set; }
        public uint Height { get; set; }
        public TimeSpan End { get; set; }
        public StorageFile File { get; set; }
        public bool VideoOrientationCalculated { get; set; }

        public string DateCreatedGroup
        {
            // The "D" long date pattern in local time, so items group by local day.
            get { return DateCreated.ToLocalTime().ToString("D"); }
        }

        /// <summary>
        /// Lets go of the media library item. File and VideoOrientationCalculated stay usable:
        /// the edit screen keeps working on the chosen item after the list is disposed.
        /// </summary>
        public void Dispose()
        {
            Video = null;
        }
    }
}
