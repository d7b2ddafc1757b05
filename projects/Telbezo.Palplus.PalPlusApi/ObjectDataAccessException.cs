using System;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The data of a machine object could not be read or written.
	/// </summary>
	public class ObjectDataAccessException : PalException
	{
		public ObjectDataAccessException(string message)
			: base(message)
		{
		}

		public ObjectDataAccessException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
