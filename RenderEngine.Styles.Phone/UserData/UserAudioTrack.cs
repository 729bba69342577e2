using System.Xml.Serialization;
using Windows.Storage;
using RenderEngine;
using RenderEngine.Media;
using RenderEngine.Styles.TemplateData;

namespace RenderEngine.Styles.UserData
{
    public class UserAudioTrack
    {
        /// <summary>
        /// Prior to loading or saving the project, this will represent the audios path.  
        /// Post the load, the File member will be immediately used.
        /// </summary>
        [XmlAttribute()]
        public string FilePath { get; set; }

        [XmlIgnore]
        public StorageFile File { get; set; }

        public TIMESPAN Length { get; set; }


        public UserAudioTrack()
        {
        }

        /// <summary>
        /// Copies each member by assignment, so the copy refers to the same StorageFile object as
        /// src.
        /// </summary>
        public UserAudioTrack(UserAudioTrack src)
        {
            this.FilePath = src.FilePath;
            this.File = src.File;
            this.Length = src.Length;
        }

        /// <summary>
        /// The audio properties are read first, so a failing read throws before any track exists.
        /// Length takes the reported duration.
        /// </summary>
        public async static System.Threading.Tasks.Task<UserAudioTrack> CreateFromAudioFileAsync(StorageFile audioFile)
        {
            var props = await MediaHelper.GetAudioPropertiesAsync(audioFile);

            var track = new UserAudioTrack();

            track.FilePath = audioFile.Path;
            track.File = audioFile;
            track.Length = new TIMESPAN { Duration = props.Duration };

            return track;
        }

    }
}
