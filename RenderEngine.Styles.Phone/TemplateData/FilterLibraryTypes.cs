/*
 * Defines the XML model for image filters, along with loaders for filter libraries and single
 * filter templates. Each concrete filter derives from FilterBase and stores its parameters as XML
 * attributes. A FilterTemplate wraps one FilterDefinition with an id, a version and localized
 * names, and a FilterLibrary groups templates into categories. Both loaders open a StorageFile,
 * pre-scan the first matching element and reject a MinOpenVersion above 1, then rewind the stream
 * and deserialize the whole document with XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using Windows.Storage;

namespace RenderEngine.Styles.TemplateData
{
    /// <summary>
    /// XmlSerializer recognises only the subclasses listed here. An element whose xsi:type names a
    /// new filter fails to deserialize unless that filter is added to this attribute.
    /// </summary>
    [XmlInclude(typeof(ColorMatrixFilter)), XmlInclude(typeof(SaturationFilter)), 
    XmlInclude(typeof(DirectionalBlurFilter)), XmlInclude(typeof(HueRotationFilter)), 
    XmlInclude(typeof(LevelsFilter)), XmlInclude(typeof(GaussianBlurFilter)), 
    XmlInclude(typeof(DiscreteValuesFilter)), XmlInclude(typeof(BrightnessContrastFilter)), 
    XmlInclude(typeof(LuminanceToAlphaFilter)), XmlInclude(typeof(BrightnessFilter))]
    public class FilterBase
    {
    }

    /// <summary>
    /// Twenty coefficients named by row 1 to 5 and column 1 to 4, each serialized as its own
    /// attribute; any coefficient missing from the XML deserializes as 0.
    /// </summary>
    public class ColorMatrixFilter : FilterBase
    {
        [XmlAttribute]
        public float M11 { get; set; }

        [XmlAttribute]
        public float M12 { get; set; }

        [XmlAttribute]
        public float M13 { get; set; }

        [XmlAttribute]
        public float M14 { get; set; }

        [XmlAttribute]
        public float M21 { get; set; }

        [XmlAttribute]
        public float M22 { get; set; }

        [XmlAttribute]
        public float M23 { get; set; }

        [XmlAttribute]
        public float M24 { get; set; }

        [XmlAttribute]
        public float M31 { get; set; }

        [XmlAttribute]
        public float M32 { get; set; }

        [XmlAttribute]
        public float M33 { get; set; }

        [XmlAttribute]
        public float M34 { get; set; }

        [XmlAttribute]
        public float M41 { get; set; }

        [XmlAttribute]
        public float M42 { get; set; }

        [XmlAttribute]
        public float M43 { get; set; }

        [XmlAttribute]
        public float M44 { get; set; }

        [XmlAttribute]
        public float M51 { get; set; }

        [XmlAttribute]
        public float M52 { get; set; }

        [XmlAttribute]
        public float M53 { get; set; }

        [XmlAttribute]
        public float M54 { get; set; }
    }

    public class SaturationFilter : FilterBase
    {
        [XmlAttribute]
        public int Saturation { get; set; }
    }

    public class BrightnessContrastFilter : FilterBase
    {
        [XmlAttribute]
        public int Brightness { get; set; }

        [XmlAttribute]
        public int Contrast { get; set; }
    }

    /// <summary>
    /// The min and max values are bytes, so XML values outside 0 to 255 fail to deserialize; the
    /// gamma values are floats.
    /// </summary>
    public class LevelsFilter : FilterBase
    {
        [XmlAttribute]
        public byte RedMin { get; set; }

        [XmlAttribute]
        public byte RedMax { get; set; }

        [XmlAttribute]
        public float RedGamma { get; set; }

        [XmlAttribute]
        public byte GreenMin { get; set; }

        [XmlAttribute]
        public byte GreenMax { get; set; }

        [XmlAttribute]
        public float GreenGamma { get; set; }

        [XmlAttribute]
        public byte BlueMin { get; set; }

        [XmlAttribute]
        public byte BlueMax { get; set; }

        [XmlAttribute]
        public float BlueGamma { get; set; }
    }

    public class GaussianBlurFilter : FilterBase
    {
        [XmlAttribute]
        public float Radius { get; set; }
    }

    public class DirectionalBlurFilter : FilterBase
    {
        [XmlAttribute]
        public float Radius { get; set; }

        [XmlAttribute]
        public float Angle { get; set; }
    }

    /// <summary>
    /// Has no parameters, so the element's type alone selects this filter.
    /// </summary>
    public class LuminanceToAlphaFilter : FilterBase
    {
    }

    public class BrightnessFilter : FilterBase
    {
        [XmlAttribute]
        public byte BlackIn { get; set; }

        [XmlAttribute]
        public byte BlackOut { get; set; }

        [XmlAttribute]
        public byte WhiteIn { get; set; }

        [XmlAttribute]
        public byte WhiteOut { get; set; }
    }

    public class DiscreteValuesFilter : FilterBase
    {
        [XmlAttribute]
        public int NumRedBins { get; set; }

        [XmlAttribute]
        public int NumGreenBins { get; set; }

        [XmlAttribute]
        public int NumBlueBins { get; set; }
    }

    public class HueRotationFilter : FilterBase
    {
        [XmlAttribute]
        public float Angle { get; set; }
    }

    /// <summary>
    /// A category holding a numeric id, localized names and the filter templates that belong to it.
    /// </summary>
    public class FilterCategoryDefinition
    {
        [XmlAttribute]
        public uint CategoryId { get; set; }

        public List<LocalizedString> LocalizedDisplayName { get; set; }

        public List<FilterTemplate> Filters { get; set; }
    }

    public class FilterLibrary
    {
        public List<FilterCategoryDefinition> Categories { get; set; }

        [XmlAttribute]
        public int SavedVersion { get; set; }

        [XmlAttribute]
        public int MinOpenVersion { get; set; }

        public FilterLibrary()
        {
            // The -1 value remains whenever the XML lacks these attributes, because XmlSerializer
            // overwrites only the values it finds.
            this.SavedVersion = -1;
            this.MinOpenVersion = -1;
        }

        /// <summary>
        /// A null file throws FileNotFoundException. Load reads the whole document synchronously,
        /// so the returned object needs nothing from the stream once the using block disposes it.
        /// </summary>
        public static async Task<FilterLibrary> LoadAsync(StorageFile file)
        {
            if(file == null)
            {
                throw new System.IO.FileNotFoundException();
            }
            using(var fileStream = await file.OpenReadAsync())
            {
                return Load(fileStream.AsStreamForRead());
            }
        }

        /// <summary>
        /// Reads the stream twice: first with an XmlReader for the version check, then again from
        /// the start with XmlSerializer, so the stream must support seeking.
        /// </summary>
        static FilterLibrary Load(Stream xmlFile)
        {
            XmlReader xmlReader = null;
            try
            {
                xmlReader = XmlReader.Create(xmlFile);
                // ReadToFollowing stops at the first element with this name anywhere in the
                // document, not only at the root; a stream containing no such element is rejected.
                if(!xmlReader.ReadToFollowing("FilterLibrary"))
                {
                    throw new System.Exception("Invalid file type");
                }
                int minOpenVersion;
                // Only a parsable integer above 1 is rejected. MinOpenVersion="2" throws, while
                // "1", a missing attribute or "abc" all go on to full deserialization.
                if(xmlReader.MoveToAttribute("MinOpenVersion") && int.TryParse(xmlReader.Value, out minOpenVersion) && minOpenVersion > 1)
                {
                    throw new System.Exception("Filter template is not compatible with this version of the software.");
                }
                // The reader has already consumed part of the stream, so without this rewind the
                // serializer would start mid-document.
                xmlFile.Seek(0, SeekOrigin.Begin);
                XmlSerializer serializer = new XmlSerializer(typeof(FilterLibrary));
                FilterLibrary temp = (FilterLibrary)serializer.Deserialize(xmlFile);
                xmlReader.Dispose();
                xmlReader = null;
                return temp;
            }
            catch
            {
                // On any failure the reader is disposed and the exception is rethrown with its
                // original stack.
                if (xmlReader != null)
                {
                    xmlReader.Dispose();
                }
                throw;
            }
        }
    }

    public class FilterTemplate 
    {
        public FilterDefinition Filter { get; set; }

        /// <summary>
        /// Both constants equal 1, the same limit that Load hard-codes when it rejects a
        /// MinOpenVersion above 1.
        /// </summary>
        public const int CurrentFileVersion = 1;
        public const int CurrentMinOpenVersion = 1;

        [XmlAttribute]
        public int SavedVersion { get; set; }

        [XmlAttribute]
        public int MinOpenVersion { get; set; }

        [XmlAttribute]
        public uint FilterId { get; set; }

        [XmlAttribute]
        public uint FilterVersion { get; set; }

        public List<LocalizedString> LocalizedDisplayName { get; set; }

        public FilterTemplate()
        {
            // The values -1 and 0 remain whenever the matching attributes are absent from the XML.
            this.SavedVersion = -1;
            this.MinOpenVersion = -1;
            this.FilterId = 0;
            this.FilterVersion = 0;
        }

        public static async Task<FilterTemplate> LoadAsync(StorageFile file)
        {
            if (file == null)
            {
                throw new System.IO.FileNotFoundException();
            }
            using (var fileStream = await file.OpenReadAsync())
            {
                return Load(fileStream.AsStreamForRead());
            }
        }

        /// <summary>
        /// Runs the same two-pass check as FilterLibrary.Load, but looks for a FilterTemplate
        /// element instead.
        /// </summary>
        static FilterTemplate Load(Stream xmlFile)
        {
            XmlReader xmlReader = null;
            try
            {
                xmlReader = XmlReader.Create(xmlFile);
                if(!xmlReader.ReadToFollowing("FilterTemplate"))
                {
                    throw new System.Exception("Invalid file type");
                }
                int minOpenVersion;
                if(xmlReader.MoveToAttribute("MinOpenVersion") && int.TryParse(xmlReader.Value, out minOpenVersion) && minOpenVersion > 1)
                {
                    throw new System.Exception("Filter template is not compatible with this version of the software.");
                }
                xmlFile.Seek(0, SeekOrigin.Begin);
                XmlSerializer serializer = new XmlSerializer(typeof(FilterTemplate));
                FilterTemplate temp = (FilterTemplate)serializer.Deserialize(xmlFile);
                xmlReader.Dispose();
                xmlReader = null;
                return temp;
            }
            catch
            {
                if(xmlReader != null)
                {
                    xmlReader.Dispose();
                }
                throw;
            }
        }
    }
}
