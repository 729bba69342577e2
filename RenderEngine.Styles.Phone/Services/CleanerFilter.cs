/*
 * Wraps one filter template from the filter library with a display name localized once at
 * construction, and turns its layer list into a FilterFactory when a job or thumbnail needs it.
 * CreateFilter builds a new factory on every call and fills it through AddFilterLayers.
 * AddFilterLayers walks the template's layers in list order and maps each recognized layer type to
 * the matching factory call, passing that layer's parameters. A layer of any other type adds
 * nothing. A missing template, inner filter or layer list leaves the factory empty.
 */
using RenderEngine.Styles.TemplateData;
using Windows.Storage;
using Windows.UI;
using Windows.UI.Xaml.Media.Imaging;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Represents a named filter
    /// </summary>
    internal class CleanerFilter : IFilter
    {
        /// <summary>
        /// Returns the filter
        /// </summary>
        public FilterTemplate Filter { get; private set; }

        /// <summary>
        /// Name of this filter
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// ID of filter
        /// </summary>
        public uint FilterId { get { return Filter.FilterId; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public CleanerFilter(FilterTemplate filter, string languageCode)
        {
            // FilterId reads through this template on every access rather than copying the ID, so
            // it always matches the stored template.
            Filter = filter;
            // The name is resolved here for the given language code and then stored, so it does
            // not follow later changes of language.
            Name = LocalizedString.GetLocalizedString(filter.LocalizedDisplayName, languageCode, "Filter");
        }

        /// <summary>
        /// Creates a filter factory
        /// </summary>
        public FilterFactory CreateFilter()
        {
            // Create factory
            var filterFactory = new FilterFactory();

            // Add the filter layers
            AddFilterLayers(filterFactory);

            // Return factory
            return filterFactory;
        }

        /// <summary>
        /// Adds the F/X filter layers defined by the filter to the filter factory
        /// </summary>
        public void AddFilterLayers(FilterFactory filterFactory)
        {
            // Sanity checks
            if ((Filter == null) || (Filter.Filter == null) || (Filter.Filter.FilterLayers == null)) { return; }

            // Layers are visited in the order the template lists them, so the factory receives its
            // Add calls in that same order.
            foreach (FilterBase filterLayer in Filter.Filter.FilterLayers)
            {
                // The check compares exact runtime types, so a subclass of any listed filter type
                // matches no branch and is skipped. Because of this, the as-cast inside each
                // branch cannot return null.
                if (filterLayer.GetType() == typeof(ColorMatrixFilter))
                {
                    var thisFilter = filterLayer as ColorMatrixFilter;
                    // The twenty coefficients are passed row by row, M11 to M54, as five rows of
                    // four values.
                    filterFactory.AddFilterLayer_ColorMatrix(
                        thisFilter.M11, thisFilter.M12, thisFilter.M13, thisFilter.M14,
                        thisFilter.M21, thisFilter.M22, thisFilter.M23, thisFilter.M24,
                        thisFilter.M31, thisFilter.M32, thisFilter.M33, thisFilter.M34,
                        thisFilter.M41, thisFilter.M42, thisFilter.M43, thisFilter.M44,
                        thisFilter.M51, thisFilter.M52, thisFilter.M53, thisFilter.M54);
                }
                else if (filterLayer.GetType() == typeof(SaturationFilter))
                {
                    var thisFilter = filterLayer as SaturationFilter;
                    filterFactory.AddFilterLayer_Saturation(thisFilter.Saturation);
                }
                else if (filterLayer.GetType() == typeof(BrightnessContrastFilter))
                {
                    var thisFilter = filterLayer as BrightnessContrastFilter;
                    filterFactory.AddFilterLayer_BrightnessContrast(thisFilter.Brightness, thisFilter.Contrast);
                }
                else if (filterLayer.GetType() == typeof(LevelsFilter))
                {
                    var thisFilter = filterLayer as LevelsFilter;
                    filterFactory.AddFilterLayer_Levels(
                            thisFilter.RedMin, thisFilter.RedMax, thisFilter.RedGamma,
                            thisFilter.GreenMin, thisFilter.GreenMax, thisFilter.GreenGamma,
                            thisFilter.BlueMin, thisFilter.BlueMax, thisFilter.BlueGamma);
                }
                else if (filterLayer.GetType() == typeof(GaussianBlurFilter))
                {
                    var thisFilter = filterLayer as GaussianBlurFilter;
                    filterFactory.AddFilterLayer_GaussianBlur(thisFilter.Radius);
                }
                else if (filterLayer.GetType() == typeof(DirectionalBlurFilter))
                {
                    var thisFilter = filterLayer as DirectionalBlurFilter;
                    filterFactory.AddFilterLayer_DirectionalBlur(thisFilter.Radius, thisFilter.Angle);
                }
                else if (filterLayer.GetType() == typeof(LuminanceToAlphaFilter))
                {
                    // This layer carries no parameters, so no cast is needed before adding it.
                    filterFactory.AddFilterLayer_LuminanceToAlpha();
                }
                else if (filterLayer.GetType() == typeof(BrightnessFilter))
                {
                    var thisFilter = filterLayer as BrightnessFilter;
                    filterFactory.AddFilterLayer_Brightness(thisFilter.BlackIn, thisFilter.BlackOut, thisFilter.WhiteIn, thisFilter.WhiteOut);
                }
                else if (filterLayer.GetType() == typeof(DiscreteValuesFilter))
                {
                    var thisFilter = filterLayer as DiscreteValuesFilter;
                    // The three bin counts are passed per channel, in red, green, blue order.
                    filterFactory.AddFilterLayer_DiscreteValues(thisFilter.NumRedBins, thisFilter.NumGreenBins, thisFilter.NumBlueBins);
                }
                else if (filterLayer.GetType() == typeof(HueRotationFilter))
                {
                    var thisFilter = filterLayer as HueRotationFilter;
                    filterFactory.AddFilterLayer_HueRotation(thisFilter.Angle);
                }
            }
        }
    }
}
