/*
 * Generates filtered preview thumbnails of one source bitmap at a fixed size. It keeps a single
 * engine thumbnail generator from construction until Close or Dispose. Each CreateThumbnailAsync
 * call builds a factory from the given filter, renders with it, and then reads the result back
 * from the generator.
 */
using RenderEngine.EDL;
using RenderEngine.Styles.Common;
using System;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.UI.Xaml.Media.Imaging;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Service used to generate thumbnails with cleaner filters.
    /// </summary>
    public class CleanerThumbnailService : DisposeBase
    {
        private ICleanerThumbnailGenerator _thumbnailGenerator;

        public CleanerThumbnailService(WriteableBitmap sourceBitmap, int thumbnailWidth, int thumbnailHeight)
        {
            _thumbnailGenerator = RenderEngineService.Instance.CreateCleanerThumbnailGenerator();
            // The generator is bound to this bitmap and size for its whole lifetime; a different
            // size needs a new service.
            _thumbnailGenerator.Init(sourceBitmap, thumbnailWidth, thumbnailHeight);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
        }

        /// <summary>
        /// Retuns a thumbnail created using the specified filter.
        /// </summary>
        public async Task<WriteableBitmap> CreateThumbnailAsync(IFilter filter)
        {
            // Any filter that is not a CleanerFilter, including null, results in a null factory
            // being passed to the generator.
            var cleanerFilter = filter as CleanerFilter;
            FilterFactory filterFactory = null;

            if(cleanerFilter != null)
            {
                filterFactory = cleanerFilter.CreateFilter();
            }

            // The render must complete before GetThumbnail reads the result. Close must not have
            // been called, because the generator field is null afterwards.
            await _thumbnailGenerator.CreateThumbnailAsync(filterFactory);
            return _thumbnailGenerator.GetThumbnail();
        }

        /// <summary>
        /// The field is cleared after closing, so a second Close or a later Dispose does nothing.
        /// </summary>
        public void Close()
        {
            if (_thumbnailGenerator != null)
            {
                _thumbnailGenerator.Close();
                _thumbnailGenerator = null;
            }
        }
    }
}
