using RenderEngine.Styles.Services;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData.Downloadable
{
    /// <summary>
    /// Describes a style thats available to be downloaded
    /// These files will be generated from a collection of
    /// PC style projects
    /// </summary>
    public partial class DownloadableStyle
    {
        public DownloadableStyle()
        {
            // Both setters write their backing strings here, so a fresh instance serializes as
            // "None" and "Enabled" instead of leaving the attributes out.
            RestrictedDevices = eDevices.None;
            StyleState = eStyleState.Enabled;
        }

        #region XML Properties

        // The following properties are defined to create a common object between.
        // XML serialization and the rest of the application
        [XmlAttribute("RestrictedDevices")]
        public string _restrictedDevicesDeprecated { get; set; }

        [XmlAttribute]
        public string _restrictedDevicesString { get; set; }

        [XmlAttribute]
        public string _styleState { get; set; }

        // Need to record this for Copy Samples packages only!
        [XmlAttribute]
        public string StyleFolder { get; set; }

        #endregion


        // This is only populated when style is for Mood deeplinking
        // In this way, the client can pull up the mood asset for the targeted involved here.
        public int[] RestrictedDeviceRmNumbers { get; set; }

        [XmlAttribute]
        public uint StyleId { get; set; }

        [XmlAttribute]
        public uint StyleVersion { get; set; }

        [XmlAttribute]
        public int StyleFileVersion { get; set; }

        public List<LocalizedString> LocalizedDisplayName { get; set; }

        [XmlAttribute]
        public string ThumbnailPath { get; set; }

        [XmlAttribute]
        public string VideoPreviewPath { get; set; }

        [XmlAttribute]
        public string Publisher { get; set; }

        [XmlIgnore]
        public eDevices RestrictedDevices
        {
            get
            {
                // Pass 0 reads the current attribute and pass 1 the deprecated one. The first
                // string yielding at least one parsable device name wins. If both are empty or
                // unparsable, the result is None.
                for (int i = 0; i < 2; i++ ) // Logic that is in place to verify the rtestricted devices are available, be they on one attribute or the other.  Stopping here so that this doesn't look too weird.
                {
                    string restrictedDevicesString = (i == 0)? _restrictedDevicesString : _restrictedDevicesDeprecated;

                    if( string.IsNullOrEmpty( restrictedDevicesString ) )
                    {
                        continue;
                    }

                    // Enum.ToString writes flags as "A, B", so pieces are split on commas and
                    // trimmed before parsing.
                    string[] deviceStrings = restrictedDevicesString.Split(',');

                    bool deviceFound = false;
                    eDevices devices = eDevices.None;

                    eDevices deviceToAdd;
                    foreach ( string deviceString in deviceStrings )
                    {
                        // Enum.TryParse is case-sensitive here and also accepts numeric text.
                        // Names it does not know are skipped silently rather than failing the
                        // whole list.
                        if ( System.Enum.TryParse(deviceString.Trim(), out deviceToAdd ) )
                        {
                            deviceFound = true;

                            devices |= deviceToAdd;
                        }
                    }

                    if (deviceFound)
                    {
                        return devices;
                    }
                }

                return eDevices.None;
            }

            set
            {
                // Writes every flag, in the comma-separated form the getter splits back.
                _restrictedDevicesString = value.ToString();

                // Per https://msdn.microsoft.com/en-us/library/system.enum.tostring(v=vs.110).aspx#DefaultFormatSpecifier
                //  res = ((((flags & c) == c) | ((flags & a) == a)) ? c : 0) | ((flags & b) == b)
                // For our purposes, a = Windows | WindowsPhone; b = LowMemory; c = None.
                eDevices deprecatedFlagExtractor = eDevices.Windows | eDevices.WindowsPhone | eDevices.LowMemoryDevices;
                // Keeps only the Windows, WindowsPhone and LowMemoryDevices bits in the deprecated
                // attribute. Any other flags survive only in _restrictedDevicesString.
                _restrictedDevicesDeprecated = (value & deprecatedFlagExtractor).ToString();
            }
        }

        [XmlIgnore]
        public eStyleState StyleState
        {
            get
            {
                eStyleState stateResult;
                // A null, empty or unknown string fails to parse and falls back to Enabled.
                if ( System.Enum.TryParse(_styleState, out stateResult ) )
                {
                    return stateResult;
                }

                return eStyleState.Enabled;
            }

            set
            {
                _styleState = value.ToString( );
            }
        }


        public DownloadableStyleMood[] Moods { get; set; }

        [XmlIgnore]
        public string DisplayName
        {
            get
            {
                // "D08" zero-pads the id to eight digits, for example 42 becomes "00000042".
                return LocalizedString.GetLocalizedString( LocalizedDisplayName, LocalizationService.LanguageCode, StyleId.ToString( "D08" ));
            }
        }

        public StylePackage[] AvailablePackages { get; set; }

        /// <summary>
        /// Lookup order: an exact flags match first. Next, a package whose two mood-preview bits
        /// equal the requested ones, ignoring all other bits. Otherwise the first package. Returns
        /// null only when there are no packages.
        /// </summary>
        public StylePackage GetPackage(eStyleDownloadFlags flags)
        {
            if ( AvailablePackages != null && AvailablePackages.Length > 0)
            {
                eStyleDownloadFlags mask = (eStyleDownloadFlags.DownloadLargeMoodPreview | eStyleDownloadFlags.DownloadSmallMoodPreview);

                foreach(StylePackage sp in AvailablePackages)
                {
                    if ( sp.PackageFlags == flags )
                    {
                        return sp;
                    }
                }

                foreach (StylePackage sp in AvailablePackages)
                {
                    if ( (sp.PackageFlags & mask) == (flags & mask) )
                    {
                        return sp;
                    }
                }

                // Otherwise, simply return the first downloadable style package
                return AvailablePackages[0];
            }

            return null;
        }
    }
}
