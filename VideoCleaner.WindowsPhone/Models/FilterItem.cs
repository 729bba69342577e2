/*
 * Wraps one filter for display. Its name is looked up in the app's string resources by filter id,
 * a shortened form fits narrow labels, and a thumbnail can be attached.
 */
using RenderEngine.Styles.Services;
using Windows.ApplicationModel.Resources;
using Windows.UI.Xaml.Media.Imaging;

namespace VideoCleaner.Models
{
    public class FilterItem
    {
        public FilterItem(IFilter filter)
        {
            Filter = filter;
        }

        public IFilter Filter { get; private set; }
        public WriteableBitmap Thumbnail { get; set; }

        public override string ToString()
        {
            return Filter == null ? "None" : Filter.Name;
        }

        public string Name
        {
            get
            {
                var resourceLoader = new ResourceLoader();
                // The key is "Filter" followed by the id, so id 3 reads "Filter3".
                return resourceLoader.GetString("Filter" + Filter.FilterId);
            }
        }

        public string ShortName
        {
            get
            {
                // Names over 14 characters keep their first 12 plus "...", so a 20-character name
                // becomes 15.
                if (Name.Length > 14)
                {
                    return Name.Substring(0, 12) + "...";
                }
                return Name;
            }
        }
    }
}
