using System;

namespace RenderEngine.Styles.Common
{
    /// <summary>
    /// Base class implementing the dispose pattern; derived classes release their resources in Dispose(bool).
    /// </summary>
    public abstract class DisposeBase : IDisposable
    {
        private bool _disposed;

        public void Dispose()
        {
            // The flag is set before Dispose(bool) runs, so it runs at most once, even if it calls
            // Dispose again.
            if (!_disposed)
            {
                _disposed = true;
                Dispose(true);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
