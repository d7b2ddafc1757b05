using Telbezo.Palplus.Integration.Driver.Implementation;
using PalPlusRobot = Telbezo.Palplus.Integration.Driver.Implementation.PalPlusDriver;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Extension for <see cref="IRobotHelper"/> to offer direct access to the helper from
	/// the driver.
	/// </summary>
	public static class RobotHelperExtension
	{
		/// <summary>
		/// Gets the <see cref="IRobotHelper"/> of the robot.
		/// </summary>
		public static IRobotHelper GetRobot(this IPalPlusDriver driver)
		{
			// Casts to the concrete PalPlusDriver, so any other IPalPlusDriver implementation
			// throws InvalidCastException here.
			return ((PalPlusRobot)driver).Robot;
		}
	}
}
