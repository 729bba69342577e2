using RenderEngine.Styles.Common;
using RenderEngine.Styles.TemplateData;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.UI.Xaml.Media.Imaging;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Creates filter thumbnails, generating player specific filters from CleanerFilters.
    /// </summary>
    public class DirectorThumbnailService : DisposeBase
    {
        #region Fields
        /// <summary>
        /// Set to null by Close, so CreateThumbnailAsync must not be called after Close or Dispose.
        /// </summary>
        private ICleanerThumbnailGenerator _thumbnailGenerator;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a Director Thumbnail Service
        /// </summary>
        /// <exception cref="Exception">RenderEngineService has NOT been initialized</exception>
        public DirectorThumbnailService(WriteableBitmap sourceBitmap, int thumbnailWidth, int thumbnailHeight)
        {
            // Requires RenderEngineService.Instance to be initialized before this service is
            // constructed.
            _thumbnailGenerator = RenderEngineService.Instance.CreateCleanerThumbnailGenerator();
            // The generator is bound to one source bitmap and thumbnail size for the whole life of
            // this service.
            _thumbnailGenerator.Init(sourceBitmap, thumbnailWidth, thumbnailHeight);
        }
        #endregion

        #region Dispose Functions
        /// <summary>
        /// Dispose(false) releases nothing. Close clears the field, so repeated Dispose calls do no
        /// further work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only release managed resources when disposing
            if (disposing)
            {
                // See if the thumbnail generator needs closing
                Close();
            }
        }
        #endregion Dispose Functions

        #region Thumbnail functions
        /// <summary>
        /// Creates a thumbnail from the supplied filter
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        /// <exception cref="Exception">RenderEngineService has NOT been initialized</exception>
        public async Task<WriteableBitmap> CreateThumbnailAsync(IFilter filter)
        {
            // See if we have a cleaner filter
            CleanerFilter cleanerFilter = filter as CleanerFilter;
            // Any filter that is not a CleanerFilter, including null, reaches the generator as a
            // null filter.
            FilterFactory plrFilter = null;
            if (cleanerFilter != null)
            {
                // Generate a player api specific filter
                plrFilter = cleanerFilter.CreateFilter();
            }

            // Create the thumbnail
            await _thumbnailGenerator.CreateThumbnailAsync(plrFilter).AsTask();

            // Pass back the result
            return _thumbnailGenerator.GetThumbnail();
        }

        /// <summary>
        /// Close and free the cleaner thumbnail generator
        /// </summary>
        public void Close()
        {
            // If we have a valid thumbnail generator then close it and reset
            if (_thumbnailGenerator != null)
            {
                _thumbnailGenerator.Close();
                // Clearing the field makes Close idempotent, so a Dispose after an explicit Close
                // does not close the generator twice.
                _thumbnailGenerator = null;
            }
        }
        #endregion Thumbnail functions

        #region Loading Functions
        /// <summary>
        /// Loads a .filter file from the supplied asset (The filter.xml file from within the style)
        /// </summary>
        /// <param name="filterFile"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Failure to load the filter file</exception>
        /// <exception cref="System.IO.IOException">Could not find the specified filter file</exception>
        public static async Task<IFilterCategory[]> LoadFilterFile(StorageFile filterFile)
        {
            // Assume there are no filters
            IFilterCategory[] filters = new IFilterCategory[0];

            // Gets the language code
            string languageCode = LocalizationService.LanguageCode;

            // Try loading the filters
            FilterLibrary library = await FilterLibrary.LoadAsync(filterFile);

            // Did we find any categories
            if (library.Categories != null)
            {
                // Convert all the categories
                filters = library.Categories.Select(o => new CleanerFilterCategory(o, languageCode)).ToArray();
            }

            // The result is an empty array, never null, when the library has no categories. Load
            // failures propagate to the caller.
            return filters;
        }
        #endregion Loading Functions

    }
}
