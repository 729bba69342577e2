/*
 * Windows Phone crash manager: each static Init overload builds an instance for the app id, with
 * optional settings, keeps it in a static field and starts it. Its CreateMemoryManager override
 * supplies a WindowsPhoneMemoryManager.
 */
using System.Collections.Generic;
using Brirobex.Inuit.Suite.Portable.Tumivut;
using Brirobex.Inuit.Tumivut.WPA81;

namespace Brirobex.Inuit.Tumivut.Portable
{
    public class CrashManager : CrashManagerBase
    {
        /// <summary>
        /// Set by each Init call, and a later call replaces the earlier reference.
        /// </summary>
        private static CrashManagerBase _crashManager;

        internal CrashManager(string appId) : base(appId)
        {
        }

        internal CrashManager(string appId, Dictionary<string, object> settings) : base(appId, settings)
        {
        }

        internal override IMemoryManager CreateMemoryManager()
        {
            return new WindowsPhoneMemoryManager();
        }

        public static void Init(string appId)
        {
            _crashManager = new CrashManager(appId);
            _crashManager.Start();
        }

        public static void Init(string appId, Dictionary<string, object> settings)
        {
            _crashManager = new CrashManager(appId, settings);
            _crashManager.Start();
        }
    }
}
