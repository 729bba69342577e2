using Brirobex.Inuit.Suite.Portable.Contracts;

namespace Brirobex.Inuit.Suite.Portable
{
    /// <summary>
    ///     Provides basic logging capabilities.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        ///     Gets a unique name for this logger.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     Logs a debug message.
        /// </summary>
        /// <param name="message">message</param>
        void LogDebug(string message);

        /// <summary>
        ///     Logs the given message template.
        /// </summary>
        /// <param name="messageFormat">A message format.</param>
        /// <param name="parameters">Parameters to use in the template.</param>
        void LogDebugFormat(string messageFormat, params object[] parameters);

        /// <summary>
        ///     Logs an info message.
        /// </summary>
        /// <param name="message">Msg.</param>
        void LogInfo(string message);

        /// <summary>
        ///     Logs the given message template.
        /// </summary>
        /// <param name="messageFormat">A message format.</param>
        /// <param name="parameters">Parameters to use in the template.</param>
        void LogInfoFormat(string messageFormat, params object[] parameters);

        /// <summary>
        ///     Logs a warning message.
        /// </summary>
        /// <param name="message">message</param>
        void LogWarn(string message);

        /// <summary>
        ///     Logs the given message template.
        /// </summary>
        /// <param name="messageFormat">A message format.</param>
        /// <param name="parameters">Parameters to use in the template.</param>
        void LogWarnFormat(string messageFormat, params object[] parameters);

        /// <summary>
        ///     Logs an error.
        /// </summary>
        /// <param name="message">message</param>
        void LogError(string message);

        /// <summary>
        ///     Logs the given message template.
        /// </summary>
        /// <param name="messageFormat">A message format.</param>
        /// <param name="parameters">Parameters to use in the template.</param>
        void LogErrorFormat(string messageFormat, params object[] parameters);

        /// <summary>
        ///     Logs the given event item.
        /// </summary>
        /// <param name="item">Item</param>
        void Log(EventItem item);
    }
}
