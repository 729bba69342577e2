/*
 * Exposes filters grouped into categories. Each filter has a name and numeric id, and CreateFilter
 * produces a FilterFactory for it.
 */
using System;

namespace RenderEngine.Styles.Services
{
    public interface IFilter
    {
        string Name { get; }
        UInt32 FilterId { get; }
        FilterFactory CreateFilter();
    }

    public interface IFilterCategory
    {
        string Name { get; }
        UInt32 CategoryId { get; }
        IFilter[] Filters { get; }
    }
}
