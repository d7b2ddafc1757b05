using System;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Data of the event that reports a change of the <see cref="ConnectionState"/>.
	/// </summary>
	public class ConnectionStateEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionStateEventArgs"/> class.
		/// </summary>
		/// <param name="state">The new state.</param>
		/// <param name="previousState">The state before the change.</param>
		public ConnectionStateEventArgs(ConnectionState state, ConnectionState previousState)
		{
			State = state;
			PreviousState = previousState;
		}

		/// <summary>
		/// Gets the new state.
		/// </summary>
		public ConnectionState State { get; private set; }

		/// <summary>
		/// Gets the state before the change.
		/// </summary>
		public ConnectionState PreviousState { get; private set; }
	}
}
