using System;
using System.Threading.Tasks;

namespace Brirobex.Inuit.Suite.Portable
{
	/// <summary>
	///     Provides access to the UI dispatcher.
	/// </summary>
	interface IUiDispatcherHelper
	{
		/// <summary>
		///     Determines if the current thread is the UI thread.
		/// </summary>
		/// <returns>True if yes.</returns>
		bool IsCurrentThreadUiThread ();

		/// <summary>
		///     Runs a delegate in the UI thread.
		/// </summary>
		/// <param name="callback">Callback.</param>
		Task Run (Action callback);
	}
}
