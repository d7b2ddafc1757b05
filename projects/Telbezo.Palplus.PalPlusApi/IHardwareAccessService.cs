namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Access to the hardware of the machine's own terminal (knob, USB disk); available on the machine only.
	/// </summary>
	public interface IHardwareAccessService : IService
	{
		/// <summary>
		/// The path of the USB disk, null if none is plugged in.
		/// </summary>
		string UsbDiskPath { get; }

		/// <summary>
		/// Starts reading the knob.
		/// </summary>
		void EnableWheel();

		void DisableWheel();

		/// <summary>
		/// Waits for the knob to be turned.
		/// </summary>
		/// <param name="timeout">The longest wait in milliseconds.</param>
		/// <returns>The reading; no increments if the knob was not turned.</returns>
		WheelData WaitForKnobReading(int timeout);
	}
}
