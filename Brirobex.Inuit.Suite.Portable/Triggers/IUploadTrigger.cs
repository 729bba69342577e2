using System;

namespace Brirobex.Inuit.Suite.Portable.Triggers
{
    /// <summary>
    ///     Abstraction for upload triggers.
    /// </summary>
    interface IUploadTrigger
    {
        /// <summary>
        ///     Gets a value indicating if this trigger is enabled.
        /// </summary>
        bool On { get; }

        /// <summary>
        /// Carries TriggerEventArgs to subscribers; On reports whether the trigger is enabled.
        /// </summary>
        event EventHandler<TriggerEventArgs> Triggered;

        /// <summary>
        /// Disable and Enable change the state that On reports.
        /// </summary>
        void Disable();
        void Enable();
    }
}
