using RenderEngine.Media;
using RenderEngine.Styles.TemplateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// One weight, style and stretch combination that a font family supports, stored as XML
    /// attributes.
    /// </summary>
    public class SystemFontConfiguration
    {
        [System.Xml.Serialization.XmlAttribute]
        public eFontWeight FontWeight { get; set; }

        /// <summary>
        /// Italic / Normal
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public eFontStyle FontStyle { get; set; }

        /// <summary>
        /// Normal / Wide / Etc
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public eFontStretch FontStretch { get; set; }

        /// <summary>
        /// Initializes empty SystemFontConfiguration object (to be used by XMLSerializer)
        /// </summary>
        public SystemFontConfiguration()
        { }

        /// <summary>
        /// Initializes a SystemFontConfiguration object with the specified values
        /// </summary>
        /// <param name="fontWeight"></param>
        /// <param name="fontStyle"></param>
        /// <param name="fontStretch"></param>
        internal SystemFontConfiguration(eFontWeight fontWeight, eFontStyle fontStyle, eFontStretch fontStretch)
        {
            // Initialize object
            FontWeight = fontWeight;
            FontStyle = fontStyle;
            FontStretch = fontStretch;
        }

        /// <summary>
        /// Generates human readable string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Parts are joined in the order weight, stretch, style. For example, Bold with Normal
            // stretch and Italic gives "Bold Italic".
            StringBuilder value = new StringBuilder();

            if (FontWeight != eFontWeight.Regular)
            {
                value.Append(FontWeight.ToString());
            }

            if (FontStretch != eFontStretch.Normal)
            {
                // Check if we need a space        
                if (value.Length > 0)
                {
                    value.Append(" ");
                }

                value.Append(FontStretch.ToString());
            }

            if (FontStyle != eFontStyle.Normal)
            {
                // Check if we need a space        
                if (value.Length > 0)
                {
                    value.Append(" ");
                }

                value.Append(FontStyle.ToString());
            }
            
            // All three values are defaults here, so the name is spelled out rather than returned
            // as an empty string.
            if (value.Length == 0)
            {
                return "Regular";
            }

            return value.ToString();
        }
    }

    public class SystemFontDefinition
    {
        /// <summary>
        /// Friendly identifier for this font
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string FontFamily { get; set; }

        /// <summary>
        /// List of supported configurations for this font
        /// </summary>
        public List<SystemFontConfiguration> SupportedConfigurations { get; set; }

        /// <summary>
        /// Instantiate a font definition for use by the XmlSerializer
        /// </summary>
        public SystemFontDefinition()
        {
            // Starts with an empty list so AddConfiguration, Sort and ToString never see null.
            this.SupportedConfigurations = new List<SystemFontConfiguration>();
        }

        /// <summary>
        /// Create a font definition object given the specified information
        /// </summary>
        /// <param name="fontFamily"></param>
        internal SystemFontDefinition(string fontFamily)
        {
            // Trim throws if fontFamily is null.
            this.FontFamily = fontFamily.Trim();
            this.SupportedConfigurations = new List<SystemFontConfiguration>();
        }

        /// <summary>
        /// Duplicate combinations are ignored. Insertion order is kept until Sort is called.
        /// </summary>
        internal void AddConfiguration(eFontWeight fontWeight, eFontStyle fontStyle, eFontStretch fontStretch)
        {
            // Check that this configuration doesn't already exist.
            if (SupportedConfigurations.FirstOrDefault(o => o.FontWeight == fontWeight && o.FontStyle == fontStyle && o.FontStretch == fontStretch) == null)
            {
                // Doesn't exist so create it.
                SupportedConfigurations.Add(new SystemFontConfiguration(fontWeight, fontStyle, fontStretch));
            }
        }
        
        /// <summary>
        /// Sorts the configurations in a desirable order
        /// </summary>
        internal void Sort()
        {
            SupportedConfigurations.Sort(delegate(SystemFontConfiguration a, SystemFontConfiguration b)
            {
                // Rank values are 0 to 6, so subtracting cannot overflow. List.Sort is unstable,
                // so equal ranks, such as all the 6s, may end up in any order.
                return SortNumber(a) - SortNumber(b);
            }
            );
        }

        /// <summary>
        /// Assigns a sort value to the font configuration (regular, bold, etc. first, then more exotic configurations, and any other ungrouped ones)
        /// </summary>
        private static int SortNumber(SystemFontConfiguration font)
        {
            // Ranks Regular, Bold, Italic, Bold Italic, Light and Black first, each with Normal
            // stretch. Every other combination shares rank 6.
            if (font.FontWeight == eFontWeight.Regular && font.FontStyle == eFontStyle.Normal && font.FontStretch == eFontStretch.Normal)
            {
                // Regular
                return 0;
            }
            else if (font.FontWeight == eFontWeight.Bold && font.FontStyle == eFontStyle.Normal && font.FontStretch == eFontStretch.Normal)
            {
                // Bold
                return 1;
            }
            else if (font.FontWeight == eFontWeight.Regular && font.FontStyle == eFontStyle.Italic && font.FontStretch == eFontStretch.Normal)
            {
                //Regular Italic
                return 2;
            }
            else if (font.FontWeight == eFontWeight.Bold && font.FontStyle == eFontStyle.Italic && font.FontStretch == eFontStretch.Normal)
            {
                //Bold Italic
                return 3;
            }
            else if (font.FontWeight == eFontWeight.Light && font.FontStyle == eFontStyle.Normal && font.FontStretch == eFontStretch.Normal)
            {
                //Light
                return 4;
            }
            else if (font.FontWeight == eFontWeight.Black && font.FontStyle == eFontStyle.Normal && font.FontStretch == eFontStretch.Normal)
            {
                //Black
                return 5;
            }
            else
            {
                return 6;
            }
        }

        /// <summary>
        /// Sorts a list of fonts using our criteria
        /// </summary>
        /// <param name="fonts"></param>
        internal static void SortList(List<SystemFontDefinition> fonts)
        {
            fonts.Sort(delegate(SystemFontDefinition a, SystemFontDefinition b)
            {
                // This comparison is culture-sensitive and case-sensitive, and a null family name
                // sorts first.
                return String.Compare(a.FontFamily, b.FontFamily);
            }
            );

            foreach (SystemFontDefinition font in fonts)
            {
                // Also orders each family's configurations by rank.
                font.Sort();
            }
        }

        public override string ToString()
        {
            // Build a human-readable string listing the font and its configurations
            StringBuilder value = new StringBuilder(this.FontFamily);

            // An empty list yields the bare family name with no parentheses. Two entries give
            // "Family(Regular, Bold)", with no space before the parenthesis.
            for (int i = 0; i < SupportedConfigurations.Count; i++)
            {
                if (i == 0)
                {
                    value.Append("(");
                }
                else
                {
                    value.Append(", ");
                }

                value.Append(SupportedConfigurations[i].ToString());

                if (i == SupportedConfigurations.Count - 1)
                {
                    value.Append(")");
                }
            }

            return value.ToString();
        }
    }

    public class FontService
    {
        /// <summary>
        /// This class only exposes static members.
        /// </summary>
        private FontService()
        { }

        public static SystemFontDefinition[] GetSystemFonts()
        {
            var curFonts = FontEnumerator.EnumerateSystemFonts(LocalizationService.LanguageCode);

            // Convert fonts to platform independent data types
            List<SystemFontDefinition> fonts = new List<SystemFontDefinition>();
            foreach (var curFont in curFonts)
            {
                SystemFontDefinition newFont = new SystemFontDefinition(curFont.FontFamilyName);
                foreach (var curConfiguration in curFont.Configurations)
                {
                    // The casts assume the platform's numeric values match the e* enums. An
                    // unmatched value ranks 6 and prints as a number.
                    newFont.AddConfiguration((eFontWeight)curConfiguration.FontWeight,
                        (eFontStyle)curConfiguration.FontStyle, (eFontStretch)curConfiguration.FontStretch);
                }

                fonts.Add(newFont);
            }
            // The result is families in alphabetical order, each with its configurations ranked.
            SystemFontDefinition.SortList(fonts);
            
            return fonts.ToArray();
        }
    }
}
