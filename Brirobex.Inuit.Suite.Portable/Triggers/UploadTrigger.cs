/*
 * Base for upload triggers. Enable starts the subclass's event source once and turns the trigger
 * on, Disable only turns it off, and OnTriggered raises Triggered only while the trigger is on.
 */
using System;

namespace Brirobex.Inuit.Suite.Portable.Triggers
{
    internal abstract class UploadTrigger : IUploadTrigger
    {
        private readonly object _startLock = new object();
        private bool _started;
        public event EventHandler<TriggerEventArgs> Triggered;

        public bool On { get; private set; }

        public void Disable()
        {
            On = false;
        }

        /// <summary>
        /// StartBaseTrigger runs on the first Enable only, so re-enabling after Disable reuses the
        /// existing source.
        /// </summary>
        public virtual void Enable()
        {
            lock (_startLock)
            {
                if (!_started)
                {
                    StartBaseTrigger();
                    _started = true;
                }
            }
            On = true;
        }

        protected void OnTriggered()
        {
            // Events from the source keep arriving after Disable and are dropped here.
            if (!On)
                return;
            
            if (Triggered == null)
            {
                return;
            }
            Triggered(this, new TriggerEventArgs(on: true));
        }

        protected abstract void StartBaseTrigger();
    }
}
