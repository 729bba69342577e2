// Stands in for a track of an album of Brirobex_Inuit_Media_WindowsPhone, the phone's native media library (a device).
namespace Brirobex_Inuit_Media_WindowsPhone
{
    public sealed class AlbumAudioItem
    {
        public string FilePath { get; internal set; }

        public string Name { get; internal set; }

        public string Artist { get; internal set; }

        public ulong DurationInMilisec { get; internal set; }
    }
}
