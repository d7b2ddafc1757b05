using Telbezo.Palplus.Integration.Driver.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Event arguments for a <see cref="ISelectorValve"/>s port changed event.
	/// </summary>
	public class SelectorValvePortChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelectorValvePortChangedEventArgs"/> class.
		/// </summary>
		/// <param name="module">The module.</param>
		/// <param name="port">The port.</param>
		public SelectorValvePortChangedEventArgs(IModule module, int port)
		{
			Module = module;
			// The port number is stored unchecked, so any int, including zero or a negative value,
			// is passed through.
			Port = port;
		}

		/// <summary>
		/// Gets the module.
		/// </summary>
		/// <value>
		/// The module.
		/// </value>
		public IModule Module { get; private set; }

		/// <summary>
		/// Gets the port.
		/// </summary>
		/// <value>
		/// The port.
		/// </value>
		public int Port { get; private set; }
	}
}
