/*
 * Holds one cavity of a tray type: its index, its offset point, and a row and column that stay
 * writable.
 */
namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	using System.Windows;

	public class Cavity
	{
		/// <summary>
		/// Starts at column 0, row 0 until the tray type's row and column pass reassigns them.
		/// </summary>
		public Cavity(int index, Point point)
			: this(0, 0, index, point)
		{
		}

		public Cavity(int column, int row, int index, Point point)
		{
			this.Column = column;
			this.Row = row;
			this.Index = index;
			this.Point = point;
		}

		public int Index
		{
			get;
			private set;
		}

		public Point Point
		{
			get;
			private set;
		}

		public int Row
		{
			get;
			set;
		}

		public int Column
		{
			get;
			set;
		}

		public override string ToString()
		{
			return string.Format(
				"Point = {0};  Index = {1}; Column = {2};  Row = {3}",
				this.Point,
				this.Index,
				this.Column,
				this.Row);
		}
	}
}
