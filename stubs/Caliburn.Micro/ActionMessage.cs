// Stands in for Caliburn.Micro.ActionMessage (Caliburn.Micro MVVM framework, not served here): one
// "[Event X] = [Action Method(args)]" of Message.Attach. When the element raises X, the method is looked up by name and
// argument count on the first Message.Handler found from the element up through its parents, and called.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;

namespace Caliburn.Micro
{
    internal class ActionMessage
    {
        private static readonly Regex Syntax = new Regex(
            @"^\[\s*Event\s+(?<event>\w+)\s*\]\s*=\s*\[\s*Action\s+(?<method>\w+)\s*(\((?<arguments>.*)\))?\s*\]$");

        private string _eventName;
        private string _methodName;
        private string[] _arguments;
        private DependencyObject _source;

        public static ActionMessage Parse(string text)
        {
            var match = Syntax.Match(text);
            if (!match.Success)
            {
                throw new FormatException("Cannot parse the message '" + text + "'.");
            }
            return new ActionMessage
            {
                _eventName = match.Groups["event"].Value,
                _methodName = match.Groups["method"].Value,
                _arguments = match.Groups["arguments"].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            };
        }

        public void AttachTo(DependencyObject source)
        {
            _source = source;
            var eventInfo = source.GetType().GetEvent(_eventName);
            var invoke = typeof(ActionMessage).GetMethod(nameof(Invoke), BindingFlags.NonPublic | BindingFlags.Instance);
            eventInfo.AddEventHandler(source, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, invoke));
        }

        private void Invoke(object sender, object eventArgs)
        {
            var context = new ActionExecutionContext { Source = _source, EventArgs = eventArgs };
            for (var node = _source; node != null; node = (node as FrameworkElement)?.Parent ?? VisualTreeHelper.GetParent(node))
            {
                var handler = Message.GetHandler(node);
                // This stub checks no Can-prefixed guard, whereas Caliburn.Micro disables the
                // element while a guard of that name is false.
                var method = handler?.GetType().GetMethods().FirstOrDefault(m => m.Name == _methodName && m.GetParameters().Length == _arguments.Length);
                if (method != null)
                {
                    var parameters = MessageBinder.DetermineParameters(context, method.GetParameters(), _arguments);
                    // The return value is dropped here, whereas Caliburn.Micro runs a returned
                    // IResult or IEnumerable<IResult> as a coroutine.
                    method.Invoke(handler, BindingFlags.DoNotWrapExceptions, null, parameters, null);
                    return;
                }
            }
            throw new InvalidOperationException("No target found for method " + _methodName + ".");
        }
    }
}
