// Stands in for a music album of Brirobex_Inuit_Media_WindowsPhone, the phone's native media library (a device).
using System.Collections.Generic;

namespace Brirobex_Inuit_Media_WindowsPhone
{
    public sealed class Album
    {
        private readonly List<AlbumAudioItem> _audio;

        internal Album(string name, List<AlbumAudioItem> audio)
        {
            Name = name;
            _audio = audio;
        }

        public string Name { get; private set; }

        public IReadOnlyList<AlbumAudioItem> GetAlbumAudio()
        {
            return _audio;
        }
    }
}
