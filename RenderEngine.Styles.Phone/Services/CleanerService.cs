/*
 * Static entry point for the cleaner. It exposes the slider ranges for exposure, contrast and
 * saturation, loads filter categories from a library file in the app package, and creates cleaner
 * jobs by converting the UI-level settings into engine settings. The static constructor registers
 * a ManagedApp with RenderEngineService before any static member is first used. The private
 * constructor prevents instances.
 */
using RenderEngine.Styles.TemplateData;
using System;
using System.Linq;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.Storage;
using Windows.UI;
using Windows.UI.Xaml.Media.Imaging;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// A plain slider configuration of minimum, maximum and default value. Nothing checks that
    /// DefaultValue lies between Min and Max.
    /// </summary>
    public struct IntRange
    {
        public int Min;
        public int Max;
        public int DefaultValue;

        public IntRange(int min, int max, int defaultValue)
        {
            Min = min;
            Max = max;
            DefaultValue = defaultValue;
        }
    }

    public class CleanerService
    {
        private CleanerService() { }

        static CleanerService()
        {
            // Set the managed app
            RenderEngineService.Instance.SetManagedApp(new ManagedApp());
        }

        /// <summary>
        /// The slider config for exporsure
        /// </summary>
        public static IntRange ExposureRange
        {
            // Each read returns a new struct. All three ranges are -100 to 100 with default 0, and
            // CleanerSettings takes its initial values from these defaults.
            get { return new IntRange(-100, 100, 0); }
        }

        /// <summary>
        /// The slider config for contrast
        /// </summary>
        public static IntRange ContrastRange
        {
            get { return new IntRange(-100, 100, 0); }
        }

        /// <summary>
        /// The slider config for saturation
        /// </summary>
        public static IntRange SaturationRange
        {
            get { return new IntRange(-100, 100, 0); }
        }

        public static async Task<IFilterCategory[]> GetFilterCategoriesAsync()
        {
            // The language code is read once, so every category and filter from this load is
            // localized to the same language.
            string languageCode = LocalizationService.LanguageCode;
            StorageFile file = await Package.Current.InstalledLocation.GetFileAsync("VideoCleaner.filterLib");
            FilterLibrary filterLibrary = await FilterLibrary.LoadAsync(file);
            // A library with no categories yields an empty array rather than null.
            return (filterLibrary.Categories != null) ? filterLibrary.Categories.Select(o => new CleanerFilterCategory(o, languageCode)).ToArray() : new IFilterCategory[0];
        }

        public static ICleanerJob CreateCleanerJob(StorageFile sourceFile, 
            StorageFile destFile, 
            CleanerSettings settings, 
            CleanerRenderSettings renderSettings,
            CleanerProgressSettings progressSettings)
        {
            // CreateSettings builds a new filter factory from the selected filter.
            // GetEdlRenderSettings(true) resolves a Default audio bit rate before the EDL settings
            // are handed over.
            return RenderEngineService.Instance.CreateCleanerJob(
                new ManagedApp(),
                sourceFile,
                destFile,
                settings.CreateSettings(),
                renderSettings.GetEdlRenderSettings(true),
                progressSettings.ProgressSettings);
        }
    }
}
