// Stands in for the album list of Brirobex_Inuit_Media_WindowsPhone, the phone's native media library (a device).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Brirobex_Inuit_Media_WindowsPhone
{
    public sealed class AlbumList : IEnumerable<Album>, IDisposable
    {
        private readonly List<Album> _albums;

        internal AlbumList(List<Album> albums)
        {
            _albums = albums;
        }

        public IEnumerator<Album> GetEnumerator()
        {
            return _albums.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            _albums.Clear();
        }
    }
}
