/*
 * Integer rectangle stored as four XML attributes, with a comma-separated text form that ToString
 * writes and TryParse reads back.
 */
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public struct RectInt32
    {
        [XmlAttribute()]
        public int X;

        [XmlAttribute()]
        public int Y;

        [XmlAttribute()]
        public int Width;

        [XmlAttribute()]
        public int Height;

        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3}", X, Y, Width, Height);
        }

        /// <summary>
        /// Needs exactly four comma-separated integers, such as "10,20,300,200". Three parts, five
        /// parts, a null or empty string, or any part that is not an integer all fail.
        /// </summary>
        public static bool TryParse(string s, out RectInt32 result)
        {
            if (!string.IsNullOrEmpty(s))
            {
                string[] parts = s.Split(',');
                int x, y, width, height;
                if (parts.Length == 4 &&
                    int.TryParse(parts[0], out x) &&
                    int.TryParse(parts[1], out y) &&
                    int.TryParse(parts[2], out width) &&
                    int.TryParse(parts[3], out height))
                {
                    result = new RectInt32 { X = x, Y = y, Width = width, Height = height };
                    return true;
                }
            }

            // On any failure the out value is the default rectangle and the method returns false.
            result = default(RectInt32);
            return false;
        }
    }
}
