using System.IO;

namespace Brirobex.Inuit.Suite.Portable.Uploader
{
    /// <summary>
    ///     Value type representing upload content.
    /// </summary>
    class UploadContent
    {
        /// <summary>
        /// Keeps the stream as given; reads start at its current position, so callers rewind first.
        /// </summary>
        public UploadContent(Stream data, string contentType)
        {
            Data = data;
            ContentType = contentType;
        }

        public Stream Data { get; private set; }

        /// <summary>
        ///     Content type of the upload.
        /// </summary>
        public string ContentType { get; private set; }
    }
}
