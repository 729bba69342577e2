using RenderEngine.Styles.TemplateData;
using System.Linq;
using Windows.Storage;
using Windows.UI;
using Windows.UI.Xaml.Media.Imaging;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Filter category interface
    /// </summary>
    internal class CleanerFilterCategory : IFilterCategory
    {
        /// <summary>
        /// Name of this category
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// ID of category
        /// </summary>
        public uint CategoryId { get; private set; }

        /// <summary>
        /// The list of filters
        /// </summary>
        public IFilter[] Filters { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CleanerFilterCategory(FilterCategoryDefinition category, string languageCode)
        {
            // "Filters" is the fallback name passed to the lookup.
            Name = LocalizedString.GetLocalizedString(category.LocalizedDisplayName, languageCode, "Filters");
            CategoryId = category.CategoryId;
            // A category with no filter list gets an empty array, so callers can enumerate Filters
            // without a null check. Every filter is named in the same language as its category.
            Filters = (category.Filters != null) ? category.Filters.Select(o => new CleanerFilter(o, languageCode)).ToArray() : new IFilter[0];
        }
    }
}
