/*
 * Describes a decoration set, which may be optional, and the options within it, each with a
 * display name, index and thumbnail.
 */
using System;

namespace RenderEngine.Styles.Services
{
    public interface IDecorationSetOption
    {
        string DisplayName { get; }
        Int32 Index { get; }
        string ThumbnailPath { get; }
    }

    public interface IDecorationSet
    {
        string DisplayName { get; }
        bool IsOptional { get; }
        IDecorationSetOption[] Options { get; }
    }
}
