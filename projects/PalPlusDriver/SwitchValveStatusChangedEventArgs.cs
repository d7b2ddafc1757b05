using Telbezo.Palplus.Integration.Driver.Modules;
using System;
using System.Globalization;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Event arguments for a <see cref="ISwitchValve"/>s status changed event.
	/// </summary>
	public class SwitchValveStatusChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SwitchValveStatusChangedEventArgs"/> class.
		/// </summary>
		/// <param name="module">The module.</param>
		/// <param name="status">The port that has been set.</param>
		public SwitchValveStatusChangedEventArgs(IModule module, int status)
		{
			// The module reference is stored exactly as given, including null.
			Module = module;
			// The number goes through its invariant text form into Enum.Parse, so culture settings
			// cannot change the digits; a value with no matching member is still accepted as an
			// undefined enum value.
			Status = (PalPlusValveDriveStatusType)Enum.Parse(typeof(PalPlusValveDriveStatusType), status.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Gets the module.
		/// </summary>
		/// <value>
		/// The module.
		/// </value>
		public IModule Module { get; private set; }

		/// <summary>
		/// Gets the status.
		/// </summary>
		/// <value>
		/// The status.
		/// </value>
		public PalPlusValveDriveStatusType Status { get; private set; }
	}
}
