// Stands in for Brirobex_Inuit_Media_WindowsPhone.MediaList, the video list of the phone's native media library (a device).
// MediaLibraryList holds what was read, for MediaList and AlbumList alike.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Brirobex_Inuit_Media_WindowsPhone
{
    public sealed class MediaList : MediaLibraryList<MediaItem>
    {
        internal MediaList(List<MediaItem> items) : base(items)
        {
        }
    }

    public abstract class MediaLibraryList<T> : IEnumerable<T>, IDisposable
    {
        private readonly List<T> _items;

        internal MediaLibraryList(List<T> items)
        {
            _items = items;
        }

        public IEnumerator<T> GetEnumerator()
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
