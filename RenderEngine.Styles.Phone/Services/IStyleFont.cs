/*
 * Describes a font a style uses: its family, weight, style, stretch, pixel size, and whether it is
 * custom.
 */
using RenderEngine.Styles.TemplateData;
using RenderEngine.Styles.UserData;
using Windows.UI.Xaml.Media;

namespace RenderEngine.Styles.Services
{
    public interface IStyleFont
    {
        bool IsCustomFont { get; }
        string FontFamilyName { get; }
        eFontWeight FontWeight { get; }
        eFontStyle FontStyle { get; }
        eFontStretch FontStretch { get; }
        int SizeInPixels { get; }
    }
}
