// Stands in for Caliburn.Micro.WinRTContainer (Caliburn.Micro MVVM framework, not served here): a small container with
// per-request registrations built through constructor injection, instances, and the navigation service of the root frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Windows.UI.Xaml.Controls;

namespace Caliburn.Micro
{
    public class WinRTContainer
    {
        private readonly List<KeyValuePair<Type, Func<object>>> _registrations = new List<KeyValuePair<Type, Func<object>>>();

        public void RegisterWinRTServices()
        {
            // This stub registers only the container, whereas Caliburn.Micro also adds an
            // IEventAggregator singleton.
            RegisterInstance(typeof(WinRTContainer), this);
        }

        public void PerRequest<TImplementation>()
        {
            var type = typeof(TImplementation);
            _registrations.Add(new KeyValuePair<Type, Func<object>>(type, () => BuildInstance(type)));
        }

        public void RegisterNavigationService(Frame rootFrame)
        {
            RegisterInstance(typeof(INavigationService), new FrameAdapter(rootFrame));
        }

        public object GetInstance(Type service, string key)
        {
            // The key is ignored here, whereas Caliburn.Micro matches registrations on both
            // service type and key.
            var registration = _registrations.FirstOrDefault(r => r.Key == service);
            return registration.Value?.Invoke();
        }

        public IEnumerable<object> GetAllInstances(Type service)
        {
            return _registrations.Where(r => r.Key == service).Select(r => r.Value()).ToList();
        }

        public void BuildUp(object instance)
        {
            foreach (var property in instance.GetType().GetProperties().Where(p => p.CanWrite && _registrations.Any(r => r.Key == p.PropertyType)))
            {
                property.SetValue(instance, GetInstance(property.PropertyType, null));
            }
        }

        private void RegisterInstance(Type service, object instance)
        {
            _registrations.Add(new KeyValuePair<Type, Func<object>>(service, () => instance));
        }

        private object BuildInstance(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var arguments = constructor.GetParameters().Select(p => GetInstance(p.ParameterType, null)).ToArray();
            return constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
