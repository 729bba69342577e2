/*
 * Summarizes a batch run with the counts of tests run and failed and the result of each render.
 */
namespace RenderEngine.Styles.Services
{
    public interface IBatchResults
    {
        int TestsRun { get; }
        int TestsFailed { get; }
        IBatchRenderResult[] Results { get; }
    }
}
