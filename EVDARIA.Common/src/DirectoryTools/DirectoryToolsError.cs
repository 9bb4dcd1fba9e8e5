namespace EVDARIA.Common.DirectoryTools
{
	/// <summary>
	/// Enumeration of error codes that a function can return.
	/// </summary>
	public enum DirectoryToolsError
	{
		/// <summary>
		/// Zero means success. Every error code is negative.
		/// </summary>
		None					= 0,
		Unknown					= -1,
		Pointer					= -2,
		DirectoryTreeCreateNode	= -101
	}
}
