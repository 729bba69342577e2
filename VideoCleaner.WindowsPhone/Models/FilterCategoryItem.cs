/*
 * Wraps a filter category for display, copying its name and turning each of its filters into a
 * FilterItem once, at construction.
 */
using System.Linq;
using RenderEngine.Styles.Services;

namespace VideoCleaner.Models
{
    public class FilterCategoryItem
    {
        public FilterCategoryItem(IFilterCategory category)
        {
            Name = category.Name;
            Filters = category
                .Filters.Select(o =>
                {
                    return new FilterItem(o);
                })
                .ToArray();
        }

        public FilterItem[] Filters { get; private set; }
        public string Name { get; set; }
    }
}
