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
		NotInstalled,

		/// <summary>
		/// Robotic tool change (RTC): the arm changes its tools itself at the park stations.
		/// </summary>
		RoboticToolChange = Automatic,
		/// <summary>
		/// The arm's tools sit at fixed park station slots.
		/// </summary>
		Fix = Automatic,
		/// <summary>
		/// A tool exchange only reads the new tool's data.
		/// </summary>
		ReadTool = Automatic,
		/// <summary>
		/// Robotic sample injection (RSI): tools are changed by hand.
		/// </summary>
		RoboticSampleInjection = Manual,
		/// <summary>
		/// Short name of <see cref="RoboticSampleInjection"/>.
		/// </summary>
		Rsi = Manual,
		/// <summary>
		/// Liquid sample injection (LSI): the syringe sits in an adapter.
		/// </summary>
		LiquidSampleInjection = Adapter,
		/// <summary>
		/// Short name of <see cref="LiquidSampleInjection"/>.
		/// </summary>
		Lsi = Adapter,
		/// <summary>
		/// No arm is known for the head.
		/// </summary>
		Undefined = NotInstalled,
		/// <summary>
		/// The robot is not known (yet); spelled as its callers spell it.
		/// </summary>
		Unkown = NotInstalled,
		/// <summary>
		/// No tool configuration, so no handling.
		/// </summary>
		Idle = NotInstalled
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
		/// Same as <see cref="LSI"/>; the robot reports no separate type for it.
		/// </summary>
		LSI1 = LSI,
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
