using System;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Features of the machine that an activity session can suspend while it runs.
	/// </summary>
	[Flags]
	public enum SystemFeature
	{
		None = 0,

		/// <summary>
		/// Moving the robot arm by hand.
		/// </summary>
		Dragging = 1,
	}
}
