namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// The quantity families a script value can have; the names are the script's type names.
	/// </summary>
	public enum QuantityType
	{
		Time,
		Length,
		Speed,
		Volume,
		Flow,
		Mass,
		Temperature,
		DeltaTemperature,
		Frequency,
		AngularSpeed,
		Area,
		Force,
		Torque,
		Power,
		Pressure,
		Current,
		Angle,
		Percentage
	}
}
