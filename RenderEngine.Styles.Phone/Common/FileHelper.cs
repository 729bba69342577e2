using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Storage;

namespace RenderEngine.Styles.Common
{
    /// <summary>
    /// Location of a style template: the style's folder and the name of its xml file.
    /// </summary>
    public class StyleFileInfo
    {
        public string FolderPath { get; set; }
        public string XmlFileName { get; set; }
    }

    /// <summary>
    /// The styles found in a templates folder.
    /// </summary>
    public class StyleTemplatesFolder
    {
        public StyleFileInfo[] Styles { get; set; }
    }

    public static class FileHelper
    {
        /// <summary>
        /// Lists the style folders (sub folders holding an xml file) of the given templates folder.
        /// Returns null when the folder does not exist or cannot be read.
        /// </summary>
        public static async Task<StyleTemplatesFolder> GetStylesFileInfoAsync(string folderPath)
        {
            StorageFolder folder;
            try
            {
                // Any failure to open the folder, such as a missing path or no access, gives null.
                // Failures while listing its contents still throw.
                folder = await StorageFolder.GetFolderFromPathAsync(folderPath);
            }
            catch
            {
                return null;
            }

            List<StyleFileInfo> styles = new List<StyleFileInfo>();
            // Only direct sub folders are checked. A folder holding several xml files uses the
            // first one listed, and a folder with no styles gives an empty array rather than null.
            IReadOnlyList<StorageFolder> styleFolders = await folder.GetFoldersAsync();
            foreach (StorageFolder styleFolder in styleFolders)
            {
                StorageFile xmlFile = (await styleFolder.QueryFilesAsync(".xml")).FirstOrDefault();
                if (xmlFile != null)
                {
                    styles.Add(new StyleFileInfo() { FolderPath = styleFolder.Path, XmlFileName = xmlFile.Name });
                }
            }

            return new StyleTemplatesFolder() { Styles = styles.ToArray() };
        }
    }

    public static class StorageFolderExtensions
    {
        /// <summary>
        /// Returns the files of the folder with the given extension (e.g. ".xml").
        /// </summary>
        public static async Task<IEnumerable<StorageFile>> QueryFilesAsync(this StorageFolder folder, string extension)
        {
            IReadOnlyList<StorageFile> files = await folder.GetFilesAsync();
            // The match ignores case, so ".XML" counts as ".xml". The extension must include the
            // dot, since FileType carries it.
            return files.Where(o => string.Equals(o.FileType, extension, StringComparison.OrdinalIgnoreCase)).ToArray();
        }
    }
}
