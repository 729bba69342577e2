// Stands in for Caliburn.Micro.XamlMetadataProvider (Caliburn.Micro MVVM framework, not served here). This assembly has no
// XAML of its own; the app's XamlTypeInfo describes the Caliburn.Micro types its XAML uses, so this provider knows no type.
using System;
using Windows.UI.Xaml.Markup;

namespace Caliburn.Micro
{
    public sealed class XamlMetadataProvider : IXamlMetadataProvider
    {
        public IXamlType GetXamlType(Type type)
        {
            return null;
        }

        public IXamlType GetXamlType(string fullName)
        {
            return null;
        }

        public XmlnsDefinition[] GetXmlnsDefinitions()
        {
            return new XmlnsDefinition[0];
        }
    }
}
