/*
 * Declares a memory manager contract whose change event reports usage as a Low, Medium or High
 * level.
 */
using System;

namespace Brirobex.Inuit.Suite.Portable.Tumivut
{
	interface IMemoryManager
	{
		void Start ();
		event MemoryManagerEventHandler MemoryUsageChanged;
		ulong CurrentUsage { get; }
		ulong UsageLimit { get; }
	}

    delegate void ExceptionEventHandler(Exception exception);

	enum MemoryUsageType
	{
		Low,
		Medium,
		High
	}

	delegate void MemoryManagerEventHandler (MemoryUsageType memoryUsage);
}
