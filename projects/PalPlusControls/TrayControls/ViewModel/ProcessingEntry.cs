namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	/// <summary>
	/// A selected vial and its place in the processing (injection) order.
	/// </summary>
	public class ProcessingEntry
	{
		public ProcessingEntry(int order, Position position)
		{
			this.Order = order;
			this.Position = position;
		}

		/// <summary>
		/// Gets the place in the processing order, from 1.
		/// </summary>
		public int Order { get; private set; }

		/// <summary>
		/// Gets the vial.
		/// </summary>
		public Position Position { get; private set; }
	}
}
