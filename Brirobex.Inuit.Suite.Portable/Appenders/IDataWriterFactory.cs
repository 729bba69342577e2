using Windows.Storage.Streams;

namespace Brirobex.Inuit.Suite.Portable.Appenders
{
    /// <summary>
    /// Factory that produces a writer.
    /// </summary>
    interface IDataWriterFactory
    {
        /// <summary>
        /// Creates an adapter on top of a data writer.
        /// </summary>
        /// <param name="stream">A output stream.</param>
        /// <returns>The writer.</returns>
        IDataWriterAdapter Create (IRandomAccessStream stream);
    }
}
