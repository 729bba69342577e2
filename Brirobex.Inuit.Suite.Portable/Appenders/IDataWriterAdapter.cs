using System;
using Windows.Storage.Streams;

namespace Brirobex.Inuit.Suite.Portable.Appenders
{
    /// <summary>
    ///     Adapter for the Windows data writer.
    /// </summary>
    public interface IDataWriterAdapter : IDisposable
    {
        /// <summary>
        ///     Detaches the stream.
        /// </summary>
        /// <returns>The io stream.</returns>
        IOutputStream DetachStream();

        /// <summary>
        ///     Writes bytes and flushes them immediately.
        /// </summary>
        /// <param name="data">Bytes to write.</param>
        void WriteBytesAndFlush(byte[] data);
    }
}
