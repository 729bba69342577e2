namespace RenderEngine.Styles.Phone.RenderEngine_Styles_Phone_XamlTypeInfo
{
    internal delegate object Activator();
    internal delegate void AddToCollection(object instance, object item);
    internal delegate void AddToDictionary(object instance, object key, object item);
    internal delegate object Getter(object instance);
    internal delegate void Setter(object instance, object value);
}
