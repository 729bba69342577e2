/*
 * Entry point that builds crash settings, from defaults or from a dictionary, and starts the
 * shared crash machinery in CrashManagerInternal.
 */
using System;
using System.Collections.Generic;

namespace Brirobex.Inuit.Suite.Portable.Tumivut
{
    public class CrashManagerBase
    {
        internal readonly CrashManagerSettings Settings;

        internal CrashManagerBase(string appId)
        {
            Settings = CrashManagerSettings.Default(appId);
        }
        
        internal CrashManagerBase(string appId, Dictionary<string, object> settings)
        {
            Settings = CrashManagerSettings.Parse(appId, settings);
        }

        /// <summary>
        /// ExceptionManager compares the crashing thread against this id, so Start must be called
        /// on the UI thread.
        /// </summary>
        internal static int MainThreadId { get; private set; }
        
        public void Start()
        {
            MainThreadId = Environment.CurrentManagedThreadId;
            CrashManagerInternal.Init(Settings, CreateMemoryManager());
        }

        /// <summary>
        /// Returning null here turns memory warnings off in CrashManagerInternal.Init even when the
        /// setting enables them.
        /// </summary>
        internal virtual IMemoryManager CreateMemoryManager()
        {
            return null;
        }
    }
}
