/*
 * Receives progress callbacks during a batch of renders, both before each job starts and while
 * pausing between jobs.
 */
namespace RenderEngine.Styles.Services
{
    public interface IBatchProgress
    {
        void StartingNextRender(string styleName, string moodName, int jobNumber, int totalJobs, int jobsFailed);
        void PausingBetweenRenders(int secondsLeft, int jobNumber, int totalJobs, int jobsFailed);
    }
}
