using Brirobex.Inuit.Suite.Portable.Tumivut;
using Windows.System;

namespace Brirobex.Inuit.Tumivut.WPA81
{
    internal class WindowsPhoneMemoryManager : IMemoryManager
    {
        private AppMemoryUsageLevel _currentLevel;

        public WindowsPhoneMemoryManager()
        {
            _currentLevel = MemoryManager.AppMemoryUsageLevel;
        }

        public void Start()
        {
            MemoryManager.AppMemoryUsageIncreased += OnAppMemoryUsageIncreased;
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

        private void OnAppMemoryUsageIncreased(object sender, object o)
        {
            if (_currentLevel != MemoryManager.AppMemoryUsageLevel)
            {
                _currentLevel = MemoryManager.AppMemoryUsageLevel;
                MemoryUsageChanged?.Invoke(_currentLevel);
            }
        }
    }
}
