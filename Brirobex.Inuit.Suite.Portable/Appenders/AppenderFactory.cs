/*
 * Hands out one shared appender per appender name. Each Get method passes a constructor delegate
 * and the name to CreateAppenderInternal, which searches the static list and runs the delegate
 * only when no appender with that name is cached yet. A second GetStreamAppender call therefore
 * returns the first StreamAppender, and its new folder and settings are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Brirobex.Inuit.Suite.Portable.IO;

namespace Brirobex.Inuit.Suite.Portable.Appenders
{
    internal static class AppenderFactory
    {
        private static readonly List<IAppender> Appenders = new List<IAppender>();

        public static IAppender GetStreamAppender(IFolder rootFolder, StreamAppenderSettings settings)
        {
            return CreateAppenderInternal(() => new StreamAppender(rootFolder, settings, new DataWriterFactory()), StreamAppender.AppenderName);
        }

        private static IAppender CreateAppenderInternal(Func<IAppender> createFunc, string name)
        {
            var appender = Appenders.FirstOrDefault(i => i.Name == name);

            if (appender != null)
            {
                return appender;
            }

            var newAppender = createFunc();

            Appenders.Add(newAppender);

            return newAppender;
        }

        public static IAppender GetConsoleAppender()
        {
            return CreateAppenderInternal(() => new ConsoleAppender(), ConsoleAppender.AppenderName);
        }
    }
}
