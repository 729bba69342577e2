/*
 * Queues log files and uploads them one at a time over HTTP, deleting each file after a successful
 * upload. Uploads start when files are added and whenever a trigger fires. The
 * internet-availability trigger is always included and also gates every run. One run at a time is
 * enforced by an in-progress flag guarded by a lock. All triggers are disabled while a run drains
 * the queue and re-enabled afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brirobex.Inuit.Suite.Portable.IO;
using Brirobex.Inuit.Suite.Portable.Triggers;

namespace Brirobex.Inuit.Suite.Portable.Uploader
{
    internal class FileUploader : IFileUploader
    {
        private static readonly object UploadLock = new object();
        private readonly Queue<IFile> _uploadFileQueue = new Queue<IFile>();
        private readonly IUploadContentProvider _contentProvider;
        private readonly IHttpUploader _httpUploader;
        private readonly InternetAvailableTrigger _internetAvailableTrigger;
        private readonly List<IUploadTrigger> _triggers;
        /// <summary>
        /// Guarded by UploadLock; true from the start of a run until its finally block.
        /// </summary>
        private bool _uploadInProgress;

        public FileUploader(IUploadContentProvider contentProvider, IHttpUploader httpUploader, InternetAvailableTrigger internetAvailableTrigger, List<IUploadTrigger> triggers)
        {
            if (contentProvider == null)
                throw new ArgumentNullException("contentProvider");

            if (httpUploader == null)
                throw new ArgumentNullException("httpUploader");

            if (internetAvailableTrigger == null)
                throw new ArgumentNullException("internetAvailableTrigger");

            _contentProvider = contentProvider;
            _httpUploader = httpUploader;
            _triggers = triggers ?? new List<IUploadTrigger>();
            // The internet trigger joins the trigger list, so it is subscribed, enabled and
            // disabled along with the others.
            _triggers.Add(internetAvailableTrigger);
            _internetAvailableTrigger = internetAvailableTrigger;
            StartTriggers();
       }

        public async Task<bool> Upload()
        {
            // Claims the run under the lock; a second caller during a run gets false at once
            // instead of waiting.
            lock (UploadLock)
            {
                if (_uploadInProgress)
                    return false;

                _uploadInProgress = true;
            }

            // Without connectivity the claim is released, so a later trigger can retry.
            if (!_internetAvailableTrigger.InternetAvailable)
            {
                lock (UploadLock)
                {
                    _uploadInProgress = false;
                }
                return false;
            }

            // Disabling triggers keeps them from firing new runs while this one drains the queue.
            EnableDisableTriggers(false);

            try
            {
                await ProcessQueue(_uploadFileQueue);
            }
            finally
            {
                lock (UploadLock)
                {
                    _uploadInProgress = false;
                }
                EnableDisableTriggers(true);
            }
            return true;
        }

        public void AddToQueue(IFile file)
        {
            if (file == null)
                return;

            lock (_uploadFileQueue)
            {
                _uploadFileQueue.Enqueue(file);
            }

            // The returned task is not awaited, so the caller continues while the upload runs.
            Upload();
        }

        public void InitUpload(IList<IFile> files)
        {
            if (files == null)
                return;

            lock (_uploadFileQueue)
            {
                // Except skips files already queued and also drops duplicates within the incoming
                // list, using IFile's equality.
                var except = files.Except(_uploadFileQueue).ToList();

                foreach (var item in except)
                {
                    _uploadFileQueue.Enqueue(item);
                }
            }

            Upload();
        }

        private void StartTriggers()
        {
            foreach (IUploadTrigger uploadTrigger in _triggers)
            {
                uploadTrigger.Triggered += UploadTriggerOnTriggered;
                EnableDisableTrigger(uploadTrigger, true);
            }
        }

        private void UploadTriggerOnTriggered(object sender, TriggerEventArgs triggerEventArgs)
        {
            // Runs the upload on the thread pool so the trigger's event handler returns
            // immediately.
            Task.Run(async () => { return await Upload(); });
        }

        private void EnableDisableTriggers(bool enable)
        {
            foreach (IUploadTrigger uploadTrigger in _triggers)
            {
                EnableDisableTrigger(uploadTrigger, enable);
            }
        }

        private static void EnableDisableTrigger(IUploadTrigger uploadTrigger, bool enable)
        {
            if (enable)
                uploadTrigger.Enable();
            else
                uploadTrigger.Disable();
        }

        private async Task<bool> ProcessQueue(Queue<IFile> queue)
        {
            while (queue.Count > 0)
            {
                IFile file;
                // Locks the same object as AddToQueue and InitUpload, so a dequeue cannot overlap
                // an enqueue.
                lock (_uploadFileQueue)
                {
                    file = queue.Dequeue();
                }

                // A null entry ends the loop, leaving any files behind it for the next run.
                if (file == null) 
                    break;

                UploadContent uploadContent = await _contentProvider.Generate(file);

                // A file whose content cannot be generated is dropped from the queue but not
                // deleted.
                if (uploadContent == null || uploadContent.Data == null)
                    continue;
                
                try
                {
                    bool result = await _httpUploader.UploadData(uploadContent.Data, uploadContent.ContentType);
                    // Only a true result deletes the file; on false it remains stored but is no
                    // longer queued.
                    if (result)
                    {
                        file.DeleteAsync();
                    }
                }
                catch (Exception)
                {
                    // keep the file: the next start queues it again
                }
            }

            return true;
        }
    }
}
