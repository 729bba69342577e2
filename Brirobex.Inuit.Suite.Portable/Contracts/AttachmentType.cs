namespace Brirobex.Inuit.Suite.Portable.Contracts
{
	/// <summary>
	///     Attachment types.
	/// </summary>
	public enum AttachmentType
	{
		/// <summary>
		///     Indicates a generic type.
		/// </summary>
		Generic = 0,

		/// <summary>
		///     Indicates a screenshot.
		/// </summary>
		Screenshot = 1,

		/// <summary>
		///     Indicates a LogCat output file.
		/// </summary>
		LogCat = 2
	}
}
