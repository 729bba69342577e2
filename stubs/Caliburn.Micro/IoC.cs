// Stands in for Caliburn.Micro.IoC (Caliburn.Micro MVVM framework, not served here): the service locator that
// CaliburnApplication points at its GetInstance, GetAllInstances and BuildUp.
using System;
using System.Collections.Generic;

namespace Caliburn.Micro
{
    public static class IoC
    {
        /// <summary>
        /// Null until set; Caliburn.Micro's defaults throw InvalidOperationException.
        /// </summary>
        public static Func<Type, string, object> GetInstance;

        public static Func<Type, IEnumerable<object>> GetAllInstances;

        public static System.Action<object> BuildUp;

        public static T Get<T>(string key = null)
        {
            return (T)GetInstance(typeof(T), key);
        }
    }
}
