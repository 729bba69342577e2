/*
 * Wraps a WinRT DataWriter so length-prefixed records can be appended to a random-access stream
 * synchronously. DetachStream hands the stream back so it is not closed when the writer is
 * disposed.
 */
using System;
using Windows.Storage.Streams;

namespace Brirobex.Inuit.Suite.Portable.Appenders
{
    internal class DataWriterAdapter : IDataWriterAdapter
    {
        private readonly DataWriter _dataWriter;

        public DataWriterAdapter(IRandomAccessStream stream)
        {
            _dataWriter = new DataWriter(stream);
        }

        public IOutputStream DetachStream()
        {
            return _dataWriter.DetachStream();
        }

        public void WriteBytesAndFlush(byte[] data)
        {
            // each record is its length followed by its bytes, as JsonUploadContentProvider reads them back
            _dataWriter.WriteInt32(data.Length);
            _dataWriter.WriteBytes(data);
            // Both calls are waited on, so the record has been written to the stream and flushed
            // before the method returns.
            _dataWriter.StoreAsync().AsTask().Wait();
            _dataWriter.FlushAsync().AsTask().Wait();
        }

        public void Dispose()
        {
            _dataWriter.Dispose();
        }
    }
}
