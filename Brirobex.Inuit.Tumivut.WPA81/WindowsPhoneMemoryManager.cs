/*
 * Adapts the Windows.System MemoryManager to IMemoryManager: usage and limit are read straight
 * from the system, and after Start hooks the increase and decrease events, MemoryUsageChanged
 * fires only when the usage level moves.
 */
using Brirobex.Inuit.Suite.Portable.Tumivut;
using Windows.System;

namespace Brirobex.Inuit.Tumivut.WPA81
{
    internal class WindowsPhoneMemoryManager : IMemoryManager
    {
        /// <summary>
        /// Last level seen, seeded in the constructor so the first event compares against the level
        /// at creation.
        /// </summary>
        private AppMemoryUsageLevel _currentLevel;

        public WindowsPhoneMemoryManager()
        {
            _currentLevel = MemoryManager.AppMemoryUsageLevel;
        }

        public void Start()
        {
            MemoryManager.AppMemoryUsageIncreased += OnAppMemoryUsageChanged;
            MemoryManager.AppMemoryUsageDecreased += OnAppMemoryUsageChanged;
        }

        public event MemoryManagerEventHandler MemoryUsageChanged;

        public ulong CurrentUsage
        {
            get { return MemoryManager.AppMemoryUsage; }
        }

        public ulong UsageLimit
        {
            get { return MemoryManager.AppMemoryUsageLimit; }
        }

        private void OnAppMemoryUsageChanged(object sender, object args)
        {
            // Both system events arrive here, so a report with the level unchanged, such as Medium
            // to Medium, raises nothing, while Low to Medium raises Medium.
            if (_currentLevel != MemoryManager.AppMemoryUsageLevel)
            {
                _currentLevel = MemoryManager.AppMemoryUsageLevel;
                MemoryUsageChanged?.Invoke(ToMemoryUsageType(_currentLevel));
            }
        }

        private static MemoryUsageType ToMemoryUsageType(AppMemoryUsageLevel level)
        {
            switch (level)
            {
                case AppMemoryUsageLevel.Low:
                    return MemoryUsageType.Low;
                case AppMemoryUsageLevel.Medium:
                    return MemoryUsageType.Medium;
                // High and any other level map to High.
                default:
                    return MemoryUsageType.High;
            }
        }
    }
}
