using System;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A status message of the machine.
	/// </summary>
	public class StatusEventArgs : EventArgs
	{
		public StatusEventArgs(StatusMessage statusMessage)
		{
			StatusMessage = statusMessage;
		}

		public StatusMessage StatusMessage { get; private set; }
	}
}
