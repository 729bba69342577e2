namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// The catalog keeps the arrays it is given, without copying or checking them for null.
    /// </summary>
    internal class StyleCatalog : IStyleCatalog
    {
        public IDownloadableStyle[] AllStyles { get; private set; }
        public IStyleCategory[] Categories { get; private set; }

        public StyleCatalog(IDownloadableStyle[] styles, IStyleCategory[] categories)
        {
            AllStyles = styles;
            Categories = categories;
        }
    }

    /// <summary>
    /// DisplayName reads the wrapped category on every access, so the category passed in must be
    /// non-null before it is read.
    /// </summary>
    internal class StyleCategoryInfo : IStyleCategory
    {
        RenderEngine.Styles.TemplateData.Downloadable.StyleCategory _category;

        /// <summary>
        /// Display name of the category.
        /// </summary>
        public string DisplayName { get { return _category.DisplayName; } }

        /// <summary>
        /// Style associated with the category.
        /// </summary>
        public IDownloadableStyle[] Styles { get; private set;}         

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="category">Style information</param>
        /// <param name="styles">Styles in this category</param>
        public StyleCategoryInfo(RenderEngine.Styles.TemplateData.Downloadable.StyleCategory category,
            IDownloadableStyle[] styles)
        {
            _category = category;
            Styles = styles;
        }
    }
}
