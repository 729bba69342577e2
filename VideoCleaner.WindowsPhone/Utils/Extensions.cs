/*
 * Small helpers used across the app: a breadth-first search of the XAML visual tree built on
 * GetChildren, bulk disposal, a free-space query on a storage folder, and capitalizing the first
 * letter of a string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;

namespace VideoCleaner.Utils
{
    public static class Extensions
    {
        /// <summary>
        /// Searches breadth-first, so the shallowest match wins; start itself is never tested, only
        /// its descendants, and null comes back when nothing matches.
        /// </summary>
        public static T GetFirstDescendantOfType<T>(this DependencyObject start) where T : DependencyObject
        {
            var queue = new Queue<DependencyObject>();
            queue.Enqueue(start);
            while (queue.Count > 0)
            {
                foreach (var child in queue.Dequeue().GetChildren())
                {
                    var match = child as T;
                    if (match != null)
                        return match;
                    queue.Enqueue(child);
                }
            }
            return null;
        }

        public static IEnumerable<DependencyObject> GetChildren(this DependencyObject parent)
        {
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                yield return VisualTreeHelper.GetChild(parent, i);
            }
        }

        public static void DisposeAll<T>(this IEnumerable<T> items) where T : IDisposable
        {
            foreach (var item in items)
            {
                item.Dispose();
            }
        }

        public static async Task<ulong> GetFreeSpace(this IStorageFolder folder)
        {
            var basicProperties = await folder.GetBasicPropertiesAsync();
            // Asks only for the free-space property; the value comes back as an object and is
            // unboxed to ulong below.
            var properties = await basicProperties.RetrievePropertiesAsync(new[] { "System.FreeSpace" });
            return (ulong)properties["System.FreeSpace"];
        }

        public static string Capitalize(this string s)
        {
            if (string.IsNullOrEmpty(s))
                return s;
            // Only the first character changes: "abc" becomes "Abc" and the rest keeps its case.
            return char.ToUpper(s[0]) + s.Substring(1);
        }
    }
}
