using System;

namespace PhotoFinaleCore
{
	/// <summary>
	/// Raised when a photo would take the name of a file that already exists.
	/// </summary>
	public class DuplicatePhotoException : PhotogizeException
	{
		public DuplicatePhotoException()
		{
		}
		public DuplicatePhotoException(string message)
			: base(message)
		{
		}
		public DuplicatePhotoException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
