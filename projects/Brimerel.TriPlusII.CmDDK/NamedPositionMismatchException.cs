/*
 * Signals that a sample position differs from the one expected. Assert compares the two names by
 * string value and throws with both names, so two nulls pass.
 */
using System;

namespace Brimerel.TriPlusII.CmDDK
{
	class NamedPositionMismatchException : ApplicationException
	{
		internal string ExpectedNamedPosition { get; private set; }
		internal string ActualNamedPosition { get; private set; }

		internal NamedPositionMismatchException (string expectedNamedPosition, string actualNamedPosition)
		{
			this.ExpectedNamedPosition = expectedNamedPosition;
			this.ActualNamedPosition = actualNamedPosition;
		}

		internal static void Assert (string expectedNamedPosition, string actualNamedPosition)
		{
			if (expectedNamedPosition != actualNamedPosition)
				throw new NamedPositionMismatchException (expectedNamedPosition, actualNamedPosition);
		}
	}

}
