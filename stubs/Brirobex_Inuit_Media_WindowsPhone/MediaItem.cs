// Stands in for Brirobex_Inuit_Media_WindowsPhone.MediaItem, a video of the phone's native media library (a device).
using System;

namespace Brirobex_Inuit_Media_WindowsPhone
{
    public sealed class MediaItem
    {
        public string FilePath { get; internal set; }

        public DateTimeOffset DateCreated { get; internal set; }

        public uint? Width { get; internal set; }

        public uint? Height { get; internal set; }

        public ulong DurationInMilisec { get; internal set; }
    }
}
