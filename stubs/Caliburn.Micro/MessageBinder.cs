// Stands in for Caliburn.Micro.MessageBinder (Caliburn.Micro MVVM framework, not served here): the special values
// ($source, $eventArgs, and those the app adds) and the arguments of an action, converted to the method's parameter types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Caliburn.Micro
{
    public static class MessageBinder
    {
        /// <summary>
        /// Only $source and $eventargs are defined here, whereas Caliburn.Micro also defines
        /// $datacontext, $view, $executioncontext and $this.
        /// </summary>
        public static readonly Dictionary<string, Func<ActionExecutionContext, object>> SpecialValues =
            new Dictionary<string, Func<ActionExecutionContext, object>>
            {
                { "$source", context => context.Source },
                { "$eventargs", context => context.EventArgs }
            };

        internal static object[] DetermineParameters(ActionExecutionContext context, ParameterInfo[] parameters, string[] arguments)
        {
            var values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                Func<ActionExecutionContext, object> specialValue;
                object value = SpecialValues.TryGetValue(arguments[i].ToLowerInvariant(), out specialValue)
                    ? specialValue(context)
                    : arguments[i].Trim('\'', '"');
                values[i] = CoerceValue(parameters[i].ParameterType, value);
            }
            return values;
        }

        private static object CoerceValue(Type type, object value)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.GetTypeInfo().IsEnum)
            {
                return Enum.Parse(type, value.ToString());
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
