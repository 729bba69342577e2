/*
 * Buffers serialized log records in memory and writes them in batches to a log file in a root
 * folder, rolling over to a new file once size or age limits are passed. Append queues each record
 * and calls Flush when the buffer grows past its item limit. Flush drains the queue, opens or
 * reuses the current file, writes a device-data header to an empty file and appends the records.
 * It hands the file back through Switch when the file is full or old enough. A lock around the
 * in-progress flag makes a concurrent Flush return null instead of draining in parallel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Brirobex.Inuit.Suite.Portable.IO;
using Windows.Storage.Streams;

namespace Brirobex.Inuit.Suite.Portable.Appenders
{
    internal class StreamAppender : IAppender
    {
        private static readonly object FlushLock = new object();
        public const string AppenderName = "StreamAppender";
        private readonly IFolder _rootFolder;
        private readonly StreamAppenderSettings _settings;
        private readonly ConcurrentQueue<byte[]> _bufferedItems = new ConcurrentQueue<byte[]>();
        private readonly IDataWriterFactory _writerFactory;
        /// <summary>
        /// The file being filled. It is null until the first flush and after Switch, and null makes
        /// the next flush open a fresh file.
        /// </summary>
        private IFile _file;
        private bool _flushInProgress;
        /// <summary>
        /// Stamped when a new file is opened and compared against DesiredLogTimeFrame to decide
        /// rollover.
        /// </summary>
        private DateTime _startLogTime;

        public StreamAppender(IFolder rootFolder, StreamAppenderSettings settings, IDataWriterFactory writerFactory)
        {
            if (rootFolder == null) throw new ArgumentNullException("rootFolder");
            if (settings == null) throw new ArgumentNullException("settings");
            if (writerFactory == null) throw new ArgumentNullException("writerFactory");

            _settings = settings;
            _writerFactory = writerFactory;
            _rootFolder = rootFolder;
        }

        public string Name
        {
            get { return AppenderName; }
        }

        public IFile CurrentFile
        {
            get { return _file; }
        }

        /// <summary>
        /// Returns a file only when this call triggered a flush that rolled over. With
        /// BufferSizeItems 10, the eleventh pending item makes Count 11 &gt; 10 and flushes. A zero
        /// or negative limit flushes on every append, and null data is ignored.
        /// </summary>
        public IFile Append(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            _bufferedItems.Enqueue(data);
            return _settings.BufferSizeItems <= 0 || _bufferedItems.Count > _settings.BufferSizeItems
                ? Flush()
                : null;
        }

        /// <summary>
        /// Detaches the current file and returns it, so the next Flush opens a new one. Returns
        /// null if no file is open.
        /// </summary>
        public IFile Switch()
        {
            var retVal = _file;
            _file = null;
            return retVal;
        }

        public IFile Flush()
        {
            // Cheap early exit before taking the lock.
            if (_bufferedItems.Count <= 0)
                return null;

            lock (FlushLock)
            {
                if (_flushInProgress)
                {
                    return null;
                }

                _flushInProgress = true;
            }

            // Items are drained into a local list, so appends that arrive during the write stay
            // queued for the next flush.
            var temp = new List<byte[]>(_bufferedItems.Count);
            while (!_bufferedItems.IsEmpty)
            {
                byte[] dequeuedItem;
                if (_bufferedItems.TryDequeue(out dequeuedItem))
                {
                    temp.Add(dequeuedItem);
                }
            }

            if (temp.Count <= 0)
            {
                _flushInProgress = false;
                return null;
            }

            try
            {
                // open file in local folder
                _file = OpenFile();
                if (_file == null)
                {
                    _flushInProgress = false;
                    return null;
                }

                // Blocks on the asynchronous open. A non-empty file is sought to its end so the
                // new records are appended.
                using (var accessStream = _file.OpenWriteAsync().Result)
                {
                    // A new file starts with the cached session and device header from
                    // SessionManager.
                    if (accessStream.Size == 0)
                    {
                        WriteData(SessionManager.BasicDeviceData, accessStream);
                    }
                    else
                    {
                        accessStream.Seek(accessStream.Size);
                    }

                    foreach (var item in temp)
                    {
                        WriteData(item, accessStream);
                    }

                    // Keeps the file open and returns null while both limits hold, and a zero
                    // limit disables its check. Example: with DesiredFileSize 1000 and the stream
                    // at position 1200, the first test fails, so the file is switched out and
                    // returned.
                    if (_settings.DesiredFileSize <= 0 || accessStream.Position < (ulong) _settings.DesiredFileSize)
                        if (_settings.DesiredLogTimeFrame == TimeSpan.Zero ||
                            DateTime.UtcNow - _startLogTime < _settings.DesiredLogTimeFrame)
                        {
                            return null;
                        }
                }

                return Switch();
            }
            catch (Exception)
            {
                // On any failure the file is dropped so the next flush opens a new one, and the
                // drained records are queued again for a retry.
                _file = null;
                foreach (var item in temp)
                {
                    _bufferedItems.Enqueue(item);
                }
            }
            finally
            {
                lock (FlushLock)
                {
                    _flushInProgress = false;
                }
            }

            return null;
        }

        /// <summary>
        /// Each record gets its own writer. The writer is detached from the stream before disposal
        /// so the stream outlives it for the remaining records.
        /// </summary>
        private void WriteData(byte[] data, IRandomAccessStream stream)
        {
            using (var dataWriter = _writerFactory.Create(stream))
            {
                dataWriter.WriteBytesAndFlush(data);
                dataWriter.DetachStream();
            }
        }

        /// <summary>
        /// Reuses the open file. Otherwise it stamps the start time and opens a file named by a new
        /// GUID in 32-digit hex form.
        /// </summary>
        private IFile OpenFile()
        {
            if (_file != null)
            {
                return _file;
            }

            _startLogTime = DateTime.UtcNow;

            return _rootFolder.OpenFile(Guid.NewGuid().ToString("N"));
        }
    }
}
