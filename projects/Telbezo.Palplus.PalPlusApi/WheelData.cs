namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A reading of the knob (wheel) of the machine's terminal.
	/// </summary>
	public class WheelData
	{
		/// <summary>
		/// The direction the knob was turned.
		/// </summary>
		public enum WheelDirection
		{
			In,
			Out,
		}

		public WheelData(int increments, WheelDirection direction)
		{
			Increments = increments;
			Direction = direction;
		}

		/// <summary>
		/// The increments turned since the last reading.
		/// </summary>
		public int Increments { get; private set; }

		public WheelDirection Direction { get; private set; }
	}
}
