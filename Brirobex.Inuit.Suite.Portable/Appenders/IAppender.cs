using Brirobex.Inuit.Suite.Portable.IO;

namespace Brirobex.Inuit.Suite.Portable.Appenders
{
    /// <summary>
    ///     Interfaces for appenders.
    /// </summary>
    internal interface IAppender
    {
        /// <summary>
        ///     Gets a unique name for this appender.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// File the appender currently holds; Append, Switch and Flush each return an IFile as
        /// well.
        /// </summary>
        IFile CurrentFile { get; }

        /// <summary>
        ///     Appends the given data.
        /// </summary>
        /// <param name="data">data</param>
        /// <returns>The file that has the data.</returns>
        IFile Append(byte[] data);

        IFile Switch();

        IFile Flush();
    }
}
