// Stands in for Caliburn.Micro's naming conventions (Caliburn.Micro MVVM framework, not served here):
// X.Views.NameView <-> X.ViewModels.NameViewModel in the same assembly; binding a view model to its view.
using System;
using System.Linq;
using System.Reflection;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls.Primitives;

namespace Caliburn.Micro
{
    internal static class ViewLocator
    {
        public static Type LocateViewType(Type viewModelType)
        {
            var name = viewModelType.FullName.Replace(".ViewModels.", ".Views.");
            return viewModelType.GetTypeInfo().Assembly.GetType(name.Substring(0, name.Length - "Model".Length), true);
        }

        public static Type LocateViewModelType(Type viewType)
        {
            return viewType.GetTypeInfo().Assembly.GetType(viewType.FullName.Replace(".Views.", ".ViewModels.") + "Model");
        }

        public static void Bind(object viewModel, FrameworkElement view)
        {
            view.DataContext = viewModel;
            Message.SetHandler(view, viewModel);

            // a button named like a method of the view model calls that method when clicked
            var methods = viewModel.GetType().GetMethods().Where(m => !m.IsSpecialName && m.DeclaringType != typeof(object) && m.GetParameters().Length == 0);
            foreach (var method in methods)
            {
                var button = view.FindName(method.Name) as ButtonBase;
                if (button != null && string.IsNullOrEmpty(Message.GetAttach(button)))
                {
                    Action.SetTargetWithoutContext(button, viewModel);
                    Message.SetAttach(button, "[Event Click] = [Action " + method.Name + "]");
                }
            }
        }
    }
}
