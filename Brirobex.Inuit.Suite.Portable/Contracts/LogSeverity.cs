namespace Brirobex.Inuit.Suite.Portable.Contracts
{
	/// <summary>
	///     Severity levels.
	/// </summary>
	public enum LogSeverity
	{
		/// <summary>
		///     Indicates a debug message.
		/// </summary>
		Debug   = 0,

		/// <summary>
		///     Indicates an info message.
		/// </summary>
		Info    = 1,

		/// <summary>
		///     Indcates a warning.
		/// </summary>
		Warning = 2,

		/// <summary>
		///     Indicates an error.
		/// </summary>
		Error   = 3,

		/// <summary>
		///     Indicates a fatal error.
		/// </summary>
		Fatal   = 4
	}
}
