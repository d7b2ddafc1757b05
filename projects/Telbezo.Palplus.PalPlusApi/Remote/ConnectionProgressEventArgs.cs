using System;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Data of the event that reports the progress of opening a connection.
	/// </summary>
	public class ConnectionProgressEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionProgressEventArgs"/> class.
		/// </summary>
		/// <param name="statusText">What the connection is doing.</param>
		/// <param name="completed">The number of completed steps.</param>
		/// <param name="totalTasks">The number of steps in all.</param>
		public ConnectionProgressEventArgs(string statusText, int completed, int totalTasks)
		{
			StatusText = statusText;
			Completed = completed;
			TotalTasks = totalTasks;
		}

		/// <summary>
		/// Gets what the connection is doing.
		/// </summary>
		public string StatusText { get; private set; }

		/// <summary>
		/// Gets the number of completed steps.
		/// </summary>
		public int Completed { get; private set; }

		/// <summary>
		/// Gets the number of steps in all.
		/// </summary>
		public int TotalTasks { get; private set; }
	}
}
