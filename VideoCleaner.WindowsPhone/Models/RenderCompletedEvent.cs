/*
 * Event data for a finished render, carrying the output file and whether the render was canceled;
 * both are set once in the constructor and are read-only afterwards.
 */
using System;
using Windows.Storage;

namespace VideoCleaner.Models
{
    public class RenderCompletedEvent : EventArgs
    {
        private readonly IStorageFile _storageFile;
        private readonly bool _isCanceled;

        public RenderCompletedEvent(IStorageFile storageFile, bool isCanceled)
        {
            _storageFile = storageFile;
            _isCanceled = isCanceled;
        }

        public IStorageFile StorageFile
        {
            get { return _storageFile; }
        }

        public bool IsCanceled
        {
            get { return _isCanceled; }
        }
    }
}
