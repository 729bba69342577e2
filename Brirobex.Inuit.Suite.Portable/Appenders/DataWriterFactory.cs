/*
 * Wraps each given stream in a new DataWriterAdapter, so StreamAppender obtains writers through
 * IDataWriterFactory.
 */
using Windows.Storage.Streams;

namespace Brirobex.Inuit.Suite.Portable.Appenders
{
    internal class DataWriterFactory : IDataWriterFactory
    {
        public IDataWriterAdapter Create(IRandomAccessStream stream)
        {
            return new DataWriterAdapter(stream);
        }
    }
}
