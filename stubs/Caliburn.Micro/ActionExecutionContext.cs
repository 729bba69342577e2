// Stands in for Caliburn.Micro.ActionExecutionContext (Caliburn.Micro MVVM framework, not served here):
// what an action is run with, from which the special values ($source, $eventArgs, ...) are taken.
namespace Caliburn.Micro
{
    public class ActionExecutionContext
    {
        public object Source { get; set; }

        public object EventArgs { get; set; }
    }
}
