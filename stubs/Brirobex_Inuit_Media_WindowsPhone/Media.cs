// Stands in for Brirobex_Inuit_Media_WindowsPhone.Media, the phone's native media library (a device).
// The videos and the music albums are read from the Videos and Music libraries through Windows.Storage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Storage.Search;

namespace Brirobex_Inuit_Media_WindowsPhone
{
    public sealed class Media : IDisposable
    {
        // what the library answers for a name or an artist it does not know
        internal const string Unknown = "                {09316835-3188-481c-a359-0f8d2a937ac8}";

        private static readonly string[] VideoTypes = { ".mp4", ".mov", ".m4v", ".3gp", ".wmv" };
        private static readonly string[] AudioTypes = { ".mp3", ".m4a", ".aac", ".wma", ".wav" };

        public MediaList GetVideoList()
        {
            return new MediaList(Task.Run(ReadVideosAsync).GetAwaiter().GetResult());
        }

        public AlbumList GetAlbumList()
        {
            return new AlbumList(Task.Run(ReadAlbumsAsync).GetAwaiter().GetResult());
        }

        public void Dispose()
        {
            // the lists hold what was read; nothing stays open here
        }

        private static async Task<List<MediaItem>> ReadVideosAsync()
        {
            var videos = new List<MediaItem>();
            foreach (var file in await GetFilesAsync(KnownFolders.VideosLibrary, VideoTypes).ConfigureAwait(false))
            {
                var properties = await file.Properties.GetVideoPropertiesAsync().AsTask().ConfigureAwait(false);
                videos.Add(new MediaItem
                {
                    FilePath = file.Path,
                    DateCreated = file.DateCreated,
                    Width = properties.Width,
                    Height = properties.Height,
                    DurationInMilisec = (ulong)properties.Duration.TotalMilliseconds
                });
            }
            return videos;
        }

        private static async Task<List<Album>> ReadAlbumsAsync()
        {
            var tracks = new List<KeyValuePair<string, AlbumAudioItem>>();
            foreach (var file in await GetFilesAsync(KnownFolders.MusicLibrary, AudioTypes).ConfigureAwait(false))
            {
                var properties = await file.Properties.GetMusicPropertiesAsync().AsTask().ConfigureAwait(false);
                tracks.Add(new KeyValuePair<string, AlbumAudioItem>(OrUnknown(properties.Album), new AlbumAudioItem
                {
                    FilePath = file.Path,
                    Name = OrUnknown(properties.Title),
                    Artist = OrUnknown(properties.Artist),
                    DurationInMilisec = (ulong)properties.Duration.TotalMilliseconds
                }));
            }
            return tracks.GroupBy(t => t.Key).Select(g => new Album(g.Key, g.Select(t => t.Value).ToList())).ToList();
        }

        private static async Task<IReadOnlyList<StorageFile>> GetFilesAsync(StorageFolder library, IEnumerable<string> fileTypes)
        {
            var options = new QueryOptions(CommonFileQuery.OrderByDate, fileTypes);
            return await library.CreateFileQueryWithOptions(options).GetFilesAsync().AsTask().ConfigureAwait(false);
        }

        private static string OrUnknown(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? Unknown : value;
        }
    }
}
