using System;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The operation mode or state of the machine changed.
	/// </summary>
	public class StateDescriptionEventArgs : EventArgs
	{
		public StateDescriptionEventArgs(StateDescription stateDescription)
		{
			StateDescription = stateDescription;
		}

		public StateDescription StateDescription { get; private set; }
	}
}
