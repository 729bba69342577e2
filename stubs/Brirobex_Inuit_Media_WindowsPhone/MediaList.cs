// Stands in for Brirobex_Inuit_Media_WindowsPhone.MediaList, the video list of the phone's native media library (a device).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Brirobex_Inuit_Media_WindowsPhone
{
    public sealed class MediaList : IEnumerable<MediaItem>, IDisposable
    {
        private readonly List<MediaItem> _items;

        internal MediaList(List<MediaItem> items)
        {
            _items = items;
        }

        public IEnumerator<MediaItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            _items.Clear();
        }
    }
}
