using System;

namespace Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem
{
	/// <summary>
	/// For future use
	/// </summary>
	[Flags]
	public enum HeadSpecialFetures
	{
		/// <summary>
		/// A flags enum, so None means an empty combination. Test members with bitwise AND, not
		/// equality.
		/// </summary>
		None = 0,
		/// <summary>
		/// For future use
		/// </summary>
		SmartSyringe = 2
	}

	/// <summary>
	/// For future use
	/// </summary>
	public enum ToolHandlingBehavior
	{
		/// <summary>
		/// For future use
		/// </summary>
		Automatic,
		/// <summary>
		/// For future use
		/// </summary>
		Manual,

		/// <summary>
		/// Has no doc comment, unlike its sibling members.
		/// </summary>
		Adapter,
		/// <summary>
		/// For future use
		/// </summary>
		NotInstalled
	}

	/// <summary>
	/// For future use
	/// </summary>
	public enum PALRobotType
	{
		/// <summary>
		/// For future use
		/// </summary>
		RTC,
		/// <summary>
		/// For future use
		/// </summary>
		RSI,
		/// <summary>
		/// For future use
		/// </summary>
		LSI,
		/// <summary>
		/// For future use
		/// </summary>
		DualHead,
		/// <summary>
		/// For future use
		/// </summary>
		Invalid
	}
}
