/*
 * Builds a localized decoration set from its definition, creating one option per asset set. The
 * explicit interface property returns the same Options array, exposed as IDecorationSetOption[]
 * through array covariance.
 */
using System.Linq;
using RenderEngine.Styles.TemplateData;

namespace RenderEngine.Styles.Services
{
    public class DecorationSet : IDecorationSet
    {
        public string DisplayName { get; set; }

        public bool IsOptional { get; set; }

        IDecorationSetOption[] IDecorationSet.Options { get { return Options; } }
        public DecorationSetOption[] Options { get; set; }

        public DecorationSet() { }

        public DecorationSet(DecorationSetDefinition src, string languageCode, string name, string styleFolder)
        {
            DisplayName = Helper.GetLocalizedString(src.LocalizedDisplayName, languageCode, name);
            IsOptional = src.IsOptional;
            // Each option receives its position in the asset set list as its index.
            Options = src.AssetSets.Select((o, i) => new DecorationSetOption(o, i, languageCode, styleFolder)).ToArray();
        }
    }
}
