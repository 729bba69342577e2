/*
 * Event data for a trigger firing, carrying whether the trigger is on.
 */
using System;

namespace Brirobex.Inuit.Suite.Portable.Triggers
{
    internal class TriggerEventArgs : EventArgs
    {
        public TriggerEventArgs(bool on)
        {
            On = on;
        }

        public bool On { get; private set; }
    }
}
