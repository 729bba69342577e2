using RenderEngine.AutomaticVideoEditorSDK;
using System;
using Windows.System;

namespace RenderEngine.Styles.Services {
	class ManagedApp : IManagedApp {
		/// <summary>
		/// see comment on CallGCCollect()
		/// </summary>
		void IManagedApp.CallGCCollect() {
			CallGCCollect();
		}
		/// <summary>
		/// migth as well call garbage collection since we are getting close to memory limit. We try to give a boost to GC by giving it a few extra MB as pressure, and using high large-object heap compaction mode
		/// </summary>
		public static void CallGCCollect() {
			// call GC since we are quite close to the limit

			// calculate an extra memory pressure that would take us close to the memory limit
			const long extraBufferMB = 3;

			// Cast both values to long before subtracting so that usage above the limit gives a
			// negative number instead of wrapping. For example, a 300 MB limit and 250 MB usage
			// give 47 MB of pressure.
			long extraMemory = (long)MemoryManager.AppMemoryUsageLimit - (long)MemoryManager.AppMemoryUsage;
			extraMemory -= extraBufferMB * 1024 * 1024;// remove a buffer of 3MB so we don't go to 100%
			if (extraMemory > 0) {
				System.GC.AddMemoryPressure(extraMemory);
			}
			System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;// compact LOH once
			System.GC.Collect(System.GC.MaxGeneration, GCCollectionMode.Forced, true);// do a blocking full GC
			// This is the same guard and amount as the add, so the pressure is removed exactly as
			// it was added.
			if (extraMemory > 0) {
				System.GC.RemoveMemoryPressure(extraMemory);
			}
		}
	}
}
