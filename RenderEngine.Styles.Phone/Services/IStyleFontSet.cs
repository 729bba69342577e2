/*
 * Gathers the fonts a style uses for its title, subtitle, caption, sub-caption and mask text.
 */
using RenderEngine.Styles.TemplateData;
using RenderEngine.Styles.UserData;
using Windows.UI.Xaml.Media;

namespace RenderEngine.Styles.Services
{
    public interface IStyleFontSet
    {
        IStyleFont TitleFont { get; }
        IStyleFont SubTitleFont { get; }
        IStyleFont CaptionFont { get; }
        IStyleFont SubCaptionFont { get; }
        IStyleFont MaskFont { get; }
    }
}
