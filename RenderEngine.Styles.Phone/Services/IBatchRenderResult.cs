/*
 * Describes one batch render's output: its location, actual and estimated file size, resolution,
 * frame rate and statistics.
 */
using System;

namespace RenderEngine.Styles.Services
{
    public interface IBatchRenderResult
    {
        IRenderStatistics RenderStatistics { get; }
        Uri Uri { get; }
        UInt64 FileSize { get; }
        eRenderResolution Resolution { get; }
        Double FrameRate { get; }
        Double EstimatedFileSize { get; }
    }
}
