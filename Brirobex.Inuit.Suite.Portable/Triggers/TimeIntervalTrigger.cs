/*
 * Raises the upload trigger repeatedly on a threading timer, first after one interval and then
 * once per interval.
 */
using System;
using System.Threading;

namespace Brirobex.Inuit.Suite.Portable.Triggers
{
    internal class TimeIntervalTrigger : UploadTrigger
    {
        private readonly TimeSpan _interval;
        private Timer _timer;

        public TimeIntervalTrigger(TimeSpan interval)
        {
            _interval = interval;
        }

        protected override void StartBaseTrigger()
        {
            // The timer is kept in a field so it stays referenced while it runs.
            _timer = new Timer(state => OnTriggered(), null, _interval, _interval);
        }
    }
}
