/*
 * Defines the XML shapes for an audio track (its path, protection flag and loop points) and for a
 * separate audio metadata file that holds loop points. AudioMetaData.LoadAsync reads that file
 * from a path and deserializes it with XmlSerializer.
 */
using System.Xml.Serialization;
using Windows.Storage;
using Windows.Storage.Streams;
using System.Threading.Tasks;
using System.IO;
using RenderEngine.Styles.Services;
using System;
using RenderEngine.Styles.UserData;

namespace RenderEngine.Styles.TemplateData
{
    public partial class AudioLoopPoints
    {
        public TIMESPAN LoopPointA { get; set; }
        public TIMESPAN LoopPointB { get; set; }
    }

    public partial class AudioTrack
    {
        public AudioTrack()
        {
            Protected = false;
        }

        [XmlAttribute]
        public string Path { get; set; }

        [XmlAttribute]
        public bool Protected { get; set; }
        public AudioLoopPoints LoopPoints { get; set; }
    }

    public partial class AudioMetaData
    {
        internal static string Extension { get { return ".audioMeta"; } }

        public AudioLoopPoints LoopPoints { get; set; }

        /// <summary>
        /// Opens the file through StorageFile and deserializes the whole stream as AudioMetaData. A
        /// missing file or malformed XML makes the awaited call throw to the caller.
        /// </summary>
        public static async Task<AudioMetaData> LoadAsync(string path)
        {
            IRandomAccessStream stream = null;
            try
            {
                var metaDataFile = await StorageFile.GetFileFromPathAsync(path);
                stream = await metaDataFile.OpenReadAsync();

                var serializer = new XmlSerializer(typeof(AudioMetaData));
                return serializer.Deserialize(stream.AsStreamForRead()) as AudioMetaData;
            }
            finally
            {
                // Runs whether deserialization succeeds or throws. Disposal is skipped when
                // opening failed before stream was assigned.
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }
    }
}
