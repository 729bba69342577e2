/*
 * Holds the metadata of one audio track along with its StorageFile. It checks on request whether
 * the file is protected by reading the "Protected" property from the file's property store.
 */
using System;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Storage.FileProperties;

namespace VideoCleaner.Models
{
    public class AudioItem
    {
        public StorageFile StorageFile { get; set; }
        public string Artist { get; set; }
        public string Title { get; set; }
        public string Album { get; set; }
        public string ListName { get; set; }
        public TimeSpan Duration { get; set; }
        public double Id { get; set; }

        public async Task<bool> IsProtected()
        {
            var basicProperties = StorageFile.Properties;
            var propertiesInQuestion = new[] {"Protected"};

            var retrievedProperties = await basicProperties.RetrievePropertiesAsync(propertiesInQuestion);
            object isProtected;
            retrievedProperties.TryGetValue("Protected", out isProtected);
            // A missing or non-boolean value counts as not protected, so the result is true only
            // when the property holds a boolean true.
            return isProtected is bool && (bool) isProtected;
        }
    }
}
