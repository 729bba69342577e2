/*
 * Holds a colour as four bytes, each serialized as an XML attribute. It converts to and from a
 * packed 32-bit ARGB integer and to and from the platform Color.
 */
using System.Xml.Serialization;
using Windows.UI;

namespace RenderEngine.Styles.TemplateData
{
    public struct COLOR
    {
        [XmlAttribute()]
        public byte R;

        [XmlAttribute()]
        public byte G;

        [XmlAttribute()]
        public byte B;

        [XmlAttribute()]
        public byte A;

        /// <summary>
        /// Unpacks alpha from the top byte down to blue in the lowest byte. For example, 0x80FF0000
        /// gives A=0x80, R=0xFF, G=0 and B=0.
        /// </summary>
        public COLOR(int argb)
        {
            A = (byte)((argb & 0xFF000000L) >> 24);
            R = (byte)((argb & 0x00FF0000) >> 16);
            G = (byte)((argb & 0x0000FF00) >> 8);
            B = (byte)(argb & 0x000000FF);
        }

        public COLOR(Color src)
        {
            A = src.A;
            R = src.R;
            G = src.G;
            B = src.B;
        }

        public COLOR(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public Color ToColor()
        {
            return Color.FromArgb(A, R, G, B);
        }

        public int ToArgb()
        {
            // Packs the bytes in the same layout the int constructor reads, so the two round-trip.
            // An alpha of 128 or more yields a negative int.
            return B | G << 8 | R << 16 | A << 24;
        }
    }
}
