// Stands in for the album list of Brirobex_Inuit_Media_WindowsPhone, the phone's native media library (a device).
using System.Collections.Generic;

namespace Brirobex_Inuit_Media_WindowsPhone
{
    public sealed class AlbumList : MediaLibraryList<Album>
    {
        internal AlbumList(List<Album> albums) : base(albums)
        {
        }
    }
}
