using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using Brirobex.Inuit.Suite.Portable.Contracts;
using Brirobex.Inuit.Suite.Portable.IO;
using Windows.Storage.Streams;

namespace Brirobex.Inuit.Suite.Portable.Uploader
{
    /// <summary>
    ///     Generates json upload content for provided files.
    /// </summary>
    internal class JsonUploadContentProvider : IUploadContentProvider
    {
        #region IUploadContentProvider Members

        /// <summary>
        ///     Generates json upload content from an existing file.
        /// </summary>
        /// <param name="file">file</param>
        /// <returns>An upload content.</returns>
        public async Task<UploadContent> Generate(IFile file)
        {
            try
            {
                using (var stream = await file.OpenReadAsync())
                {
                    var reader = new DataReader(stream);
                    // Loads the whole file into the reader's buffer so later part reads need no
                    // further loading.
                    await reader.LoadAsync((uint) stream.AsStreamForRead().Length);

                    // File layout: one length-prefixed RequestData part, then length-prefixed
                    // EventItem parts until the buffer is used up.
                    var requestItemData = ReadNextPart(reader);
                    var requestData = Deserialize<RequestData>(requestItemData);
                    if (requestData.Events == null)
                        requestData.Events = new List<EventItem>(); // defensive coding

                    while (reader.UnconsumedBufferLength > 0)
                    {
                        var bytes = ReadNextPart(reader);
                        var item = Deserialize<EventItem>(bytes);
                        // A part that does not deserialize to an EventItem is skipped.
                        if (item != null)
                            requestData.Events.Add(item);
                    }

                    // Events is never null here; a file with only the header yields null.
                    if (requestData.Events == null || requestData.Events.Count <= 0) return null;

                    // The memory stream passes to UploadContent and is not disposed here.
                    var ms = new MemoryStream();
                    var serializer = new DataContractJsonSerializer(typeof (RequestData));
                    serializer.WriteObject(ms, requestData);
                    await ms.FlushAsync();
                    // Rewind so the uploader reads the JSON from the start.
                    ms.Position = 0;
                    return new UploadContent(ms, "application/json");
                }
            }
            catch (Exception)
            {
                // Any read or parse failure deletes the file, so the same file is not tried again.
                file.DeleteAsync();
                return null;
            }
        }

        #endregion

        private T Deserialize<T>(byte[] data) where T : class
        {
            var deserializer = new DataContractJsonSerializer(typeof (T));
            using (var ms = new MemoryStream(data))
            {
                return deserializer.ReadObject(ms) as T;
            }
        }

        /// <summary>
        /// Each part is an Int32 length followed by that many bytes.
        /// </summary>
        private byte[] ReadNextPart(DataReader reader)
        {
            var length = reader.ReadInt32();
            var bytes = new byte[length];
            reader.ReadBytes(bytes);
            return bytes;
        }
    }
}
