namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// How the plunger of a robot arm is calibrated (the value of the CalibrationMode parameter of the calibration activity).
	/// </summary>
	public enum CalibrationMode
	{
		/// <summary>
		/// No tool is mounted.
		/// </summary>
		WithoutTool = 0,

		/// <summary>
		/// A tool is mounted.
		/// </summary>
		WithTool = 1,
	}
}
