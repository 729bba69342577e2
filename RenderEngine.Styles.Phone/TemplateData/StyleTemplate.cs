/*
 * Root of a style template, holding XML-serialized settings plus the intro, main and outro scenes.
 * SaveAsync stamps the current versions and writes the whole object with XmlSerializer. LoadAsync
 * opens a file, and Load first checks the root element and MinOpenVersion with an XmlReader before
 * rewinding and deserializing. Restricted devices are kept in two string attributes that the
 * RestrictedDevices property parses and writes. CalculateMinimumSceneTimes walks the scenes in
 * order, handing each one the previous transition.
 */
using RenderEngine.FileExchange;
using RenderEngine.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Windows.Storage;
using Windows.Storage.Streams;

namespace RenderEngine.Styles.TemplateData
{
    public class StyleTemplate
    {

        /// <summary>
        /// Written into SavedVersion and MinOpenVersion on every save. Load refuses files whose
        /// MinOpenVersion is above CurrentFileVersion.
        /// </summary>
        public const int CurrentFileVersion = 26;
        public const int CurrentMinOpenVersion = 10;

        #region Public Properties

        /// <summary>
        /// INTERNAL ONLY.  This value is used internally by CodeCanvas to save the version of the file whenever it is saved.
        /// The value is not currently used when loading a file, as files are generally rendered with a version of CodeCanvas that the file was designed for.
        /// </summary>
        [XmlAttribute()]
        public int SavedVersion { get; set; }

        /// <summary>
        /// INTERNAL ONLY.  This value is used internally by CodeCanvas to save the lowest version of CodeCanvas that will be able to open and render this file.
        /// </summary>
        [XmlAttribute()]
        public int MinOpenVersion { get; set; }

        [XmlAttribute()]
        public uint StyleId { get; set; }

        [XmlAttribute()]
        public uint StyleVersion { get; set; }

        /// <summary>
        /// The template forum handle
        /// </summary>
        [XmlAttribute()]
        public string Publisher { get; set; }

        /// <summary>
        /// Serialized under the attribute name RestrictedDevices. The setter writes only the
        /// Windows, WindowsPhone and LowMemoryDevices bits here, and the getter reads this string
        /// only when _restrictedDevicesString yields nothing.
        /// </summary>
        [XmlAttribute("RestrictedDevices")]
        public string _restrictedDevicesDeprecated { get; set; }

        [XmlAttribute]
        public string _restrictedDevicesString { get; set; }

        public int[] RestrictedDeviceRmNumbers { get; set; }

        [XmlIgnore]
        public eDevices RestrictedDevices
        {
            get
            {
                // The first pass reads _restrictedDevicesString and the second reads the fallback
                // attribute. A pass is used only if at least one name parses: "Windows, Foo" gives
                // Windows, while "Foo" alone moves on to the next string.
                for (int loop = 0; loop < 2; loop++)
                {
                    string value = loop == 0 ? _restrictedDevicesString : _restrictedDevicesDeprecated;

                    if (!string.IsNullOrEmpty(value))
                    {
                        string[] restrictedDevices = value.Split(',');
                        bool bSuccess = false;
                        eDevices result = eDevices.None;
                        eDevices eDeviceEnum;
                        foreach (string deviceStr in restrictedDevices)
                        {
                            // Each name is trimmed, so spaces after commas are ignored. Unparsable
                            // names are skipped, and parsed ones are ORed together.
                            if (Enum.TryParse<eDevices>(deviceStr.Trim(), out eDeviceEnum))
                            {
                                bSuccess = true;
                                result |= eDeviceEnum;
                            }
                        }

                        if (bSuccess)
                        {
                            return result;
                        }
                    }
                }

                // Both strings empty, or neither holding a parsable name, means no restriction.
                return eDevices.None;
            }
            set
            {
                // Stores the value's enum text, which the getter later splits on commas.
                this._restrictedDevicesString = value.ToString();

                // The fallback attribute keeps only these three bits of the value.
                eDevices CharmRelatedValues = eDevices.Windows | eDevices.WindowsPhone | eDevices.LowMemoryDevices;
                this._restrictedDevicesDeprecated = (value & CharmRelatedValues).ToString();
            }
        }

        public List<LocalizedString> LocalizedDisplayName { get; set; }

        public MoodSet Moods { get; set; }

        public DecorationSetDefinition DecorationSet1 { get; set; }
        public DecorationSetDefinition DecorationSet2 { get; set; }

        public TitleSceneDefinition TitleScene { get; set; }

        public CaptionRules CaptionRules { get; set; }

        /// <summary>
        /// The application wide font rules
        /// </summary>
        public FontSet FontSet { get; set; }

        public string ThumbnailPath { get; set; }

        public string VideoPreviewPath { get; set; }


        public IntroSceneDefinition IntroScene { get; set; }
        public List<SceneDefinition> Scenes { get; set; }
        public OutroSceneDefinition OutroScene { get; set; }

        #endregion

        #region Constructors
        public StyleTemplate()
        {
            this.SavedVersion = -1;
            this.MinOpenVersion = -1;
            this.StyleId = 0;
            this.StyleVersion = 0;
            // Goes through the setter, so both device strings start as the text of None rather
            // than null.
            this.RestrictedDevices = eDevices.None;
        }
        #endregion

        #region Member Functions

        #region Loading/Saving

        /// <summary>
        /// Saves the StyleTempalte to file
        /// </summary>
        /// <param name="file">File to which the StyleTemplate should be saved</param>
        /// <returns>A task for monitoring the progress of the save operation</returns>
        public async System.Threading.Tasks.Task SaveAsync(StorageFile file)
        {
            // Stamped before serializing so the written XML carries the current versions; the
            // object keeps these values after the save.
            this.SavedVersion = CurrentFileVersion;
            this.MinOpenVersion = CurrentMinOpenVersion;

            using (IRandomAccessStream writeStream = await file.OpenAsync(FileAccessMode.ReadWrite))
            using (IOutputStream outStream = writeStream.GetOutputStreamAt(0))
            {
                // Truncates the file so that a shorter document leaves no trailing bytes from an
                // earlier, longer one.
                writeStream.Size = 0;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(StyleTemplate));
                xmlSerializer.Serialize(outStream.AsStreamForWrite(), this);
                await outStream.FlushAsync();
            }
        }

        /// <summary>
        /// Loads a STyleTemplate from file
        /// </summary>
        /// <param name="file">The file from which to load the STyleTemplate</param>
        /// <returns>A task for monitoring the progress of the file load</returns>
        public async static System.Threading.Tasks.Task<StyleTemplate> LoadAsync(IStorageFile file)
        {
            IInputStream stream = null;

            try
            {
                // A null file surfaces as FileNotFoundException, which the catch below rethrows.
                if (file == null)
                {
                    throw new FileNotFoundException();
                }

                stream = await file.OpenReadAsync();
                StyleTemplate loadedStyle = StyleTemplate.Load(stream.AsStreamForRead());
                // The stream is disposed here on success and in the catch on any failure, so it
                // never outlives the call.
                stream.Dispose();
                stream = null;
                return loadedStyle;
            }
            catch
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
                throw;
            }
        }

        /// <summary>
        /// Needs a seekable stream: a reader first peeks at the root element, then the stream is
        /// rewound for full deserialization.
        /// </summary>
        private static StyleTemplate Load(Stream xmlFile)
        {
            XmlReader reader = null;

            try
            {
                reader = XmlReader.Create(xmlFile);

                // Any document without a StyleTemplate element is rejected before deserialization.
                if (!reader.ReadToFollowing("StyleTemplate"))
                {
                    throw new Exception("Invalid file type");
                }

                int minOpenversion;
                // A missing or non-integer MinOpenVersion passes. Only a number above
                // CurrentFileVersion (26) is refused: 27 throws, while 20 loads.
                if (reader.MoveToAttribute("MinOpenVersion") &&
                    int.TryParse(reader.Value, out minOpenversion) &&
                    minOpenversion > StyleTemplate.CurrentFileVersion)
                {
                    throw new Exception("Style template is not compatible with this version of the software.");
                }

                // The reader has already consumed part of the stream, so it is rewound before
                // XmlSerializer reads it from the start.
                xmlFile.Seek(0, SeekOrigin.Begin);

                XmlSerializer xmlSer = new XmlSerializer(typeof(StyleTemplate));
                StyleTemplate newStyle = (StyleTemplate)xmlSer.Deserialize(xmlFile);

                reader.Dispose();
                reader = null;

                return newStyle;
            }
            catch
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                throw;
            }

        }

        #endregion

        /// <summary>
        /// Returns one entry per scene, in Scenes order. IntroScene, TitleScene, OutroScene and
        /// Scenes must all be non-null. The title minimum is computed once and shared by all
        /// scenes.
        /// </summary>
        public MinimumSceneTimes[] CalculateMinimumSceneTimes()
        {
            MinimumSceneTimes[] minTimes = new MinimumSceneTimes[this.Scenes.Count];

            // The first scene's incoming transition is the intro's transition.
            TransitionDefinition previousTransitionIn = this.IntroScene.Transition;
            long minTitleLength = this.TitleScene.CalculateMinimumAnimationTime();

            for (int i = 0; i < this.Scenes.Count; ++i)
            {
                minTimes[i] = this.Scenes[i].CalculateMinimumSceneTime(previousTransitionIn, minTitleLength, this.OutroScene.Transition);
                // Each scene's own transition becomes the incoming transition of the next scene.
                previousTransitionIn = this.Scenes[i].Transition;
            }

            return minTimes;
        }

        #endregion

    }
}
