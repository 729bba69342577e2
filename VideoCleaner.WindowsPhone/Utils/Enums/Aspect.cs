/*
 * Lists the three shapes a frame can take: landscape, portrait or square.
 */
namespace VideoCleaner.Utils.Enums
{
    public enum Aspect
    {
        Landscape,
        Portrait,
        Square
    }
}
