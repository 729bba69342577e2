/*
 * Appender that accepts calls and does nothing with them: it reports its fixed name, and
 * CurrentFile, Append, Switch and Flush all return null, so callers must cope with a null file.
 */
using Brirobex.Inuit.Suite.Portable.IO;

namespace Brirobex.Inuit.Suite.Portable.Appenders
{
    internal class ConsoleAppender : IAppender
    {
        public const string AppenderName = "ConsoleAppender";

        public string Name
        {
            get
            {
                return AppenderName;
            }
        }

        public IFile CurrentFile
        {
            get
            {
                return null;
            }
        }

        public IFile Append(byte[] data)
        {
            return null;
        }

        public IFile Switch()
        {
            return null;
        }

        public IFile Flush()
        {
            return null;
        }
    }
}
