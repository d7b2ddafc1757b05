/*
 * Describes a tray type read from one of four machine-object kinds (rectangular or custom racks
 * and well plates), or the shared None placeholder. It supplies the grid size, slot span, lengths
 * and kind that the tray and holder view models use for layout. Rectangular types take their rows,
 * columns and pitches from the machine object. Custom types instead collect cavities through
 * AddCavity and get rows and columns from SetCavitiyColumnAndRow, which groups cavities whose
 * offsets lie within half a vial diameter. GetVialPosition turns a position's column and row into
 * coordinates in meters from the pitches and offsets.
 */
namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	using Telbezo.Palplus.Integration.Driver.Controls;
	using Telbezo.Palplus.PalPlusObjects.MachineObjects;
	using Telbezo.Palplus.PalPlusObjects.Spezialized;
	using System.Collections.Generic;
	using System.Text;
	using System.Windows;
	using System.Linq;

	using Base = Telbezo.Palplus.Base;
	using PalPlusApi = Telbezo.Palplus.PalPlusApi;
    using System;

    public class TrayType : ViewModelBase
	{
		/// <summary>
		/// Values of the indexing orientation; only the two rectangular constructors set it, so
		/// None and the custom types keep 0, which matches neither.
		/// </summary>
		public const int IndexingOrientationRowsX = 1;
		public const int IndexingOrientationColumnsY = 2;

		/// <summary>
		/// Means no tray.
		/// </summary>
		public static readonly TrayType None = new TrayType("None", 0, 0, 1, 0D);

		private readonly string name;
		private int columns;
		private int rows;
		private readonly int slotSpan;
		private readonly double lengthX;
		private readonly double lengthY;
		private readonly double vialDiameter;

		/// <summary>
		/// Null only for None, which is built by the private constructor; TrayKind then reports
		/// None and MachineObjectReference returns null.
		/// </summary>
		private readonly PalPlusApi.IMachineObjectData trayTypeObject;

        /// <summary>
        /// Offset of the first vial, so that slot[0,0] is not on point (0,0)
        /// </summary>
        private readonly Point firstCavityOffset;

		/// <summary>
		/// Used only when both its coordinates are nonzero; only the rectangular rack constructor
		/// sets it to anything other than the origin.
		/// </summary>
		private readonly Point alternateCavityOffset;
		private readonly int indexingOrientation;
		private readonly double totalColumnLengthX;
		private readonly double totalRowLengthY;

		/// <summary>
		/// Filled by AddCavity; each new cavity sits at row 0, column 0 until
		/// SetCavitiyColumnAndRow runs.
		/// </summary>
		private readonly List<Cavity> cavities = new List<Cavity>();

		/// <summary>
		/// Public fields, also readable through SlotOffsetX and SlotOffsetY; of the constructors,
		/// only the two rectangular ones set them.
		/// </summary>
		public double slotOffsetX = 0;
		public double slotOffsetY = 0;

		/// <summary>
		/// Used only for None: the lengths are fixed, with X at 0.1283 and Y at 0.0857 per slot
		/// spanned, so None is 0.0857 tall.
		/// </summary>
		private TrayType(string name, int columns, int rows, int slotSpan, double vialDiameter)
		{
			this.name = name;
			this.columns = columns;
			this.rows = rows;
			this.slotSpan = slotSpan;
			this.vialDiameter = vialDiameter;

			this.lengthX = 0.1283;
			this.lengthY = this.slotSpan * 0.0857;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="TrayType"/> class.
        /// </summary>
        /// <param name="trayTypeObject">The tray type object.</param>
        /// <exception cref="System.ArgumentNullException">trayTypeObject</exception>
        public TrayType(RackTypeRectangle trayTypeObject)
		{
			if (null == trayTypeObject)
				throw new System.ArgumentNullException("trayTypeObject");

			this.trayTypeObject = trayTypeObject;

			this.name = trayTypeObject.Name;
			this.columns = trayTypeObject.Columns.Value;
			this.rows = trayTypeObject.Rows.Value;
			this.slotSpan = trayTypeObject.SlotSpan.Value;
			this.vialDiameter = trayTypeObject.CavityDiameter.Value;
			this.lengthX = trayTypeObject.LengthX.Value;
			this.lengthY = trayTypeObject.LengthY.Value;
			this.totalColumnLengthX = trayTypeObject.TotalColumnLengthX.Value;
			this.totalRowLengthY = trayTypeObject.TotalRowLengthY.Value;
			this.indexingOrientation = trayTypeObject.IndexingOrientation.Value;
			this.firstCavityOffset = new Point(trayTypeObject.FirstSampleOffset.Value.X, trayTypeObject.FirstSampleOffset.Value.Y);
			this.alternateCavityOffset = new Point(trayTypeObject.AlternateSampleOffset.Value.X, trayTypeObject.AlternateSampleOffset.Value.Y);
			this.slotOffsetX = trayTypeObject.SlotOffset.Value.X;
			this.slotOffsetY = trayTypeObject.SlotOffset.Value.Y;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="TrayType"/> class.
        /// </summary>
        /// <param name="trayTypeObject">The tray type object.</param>
        /// <exception cref="System.ArgumentNullException">trayTypeObject</exception>
        public TrayType(RackTypeCustom trayTypeObject)
		{
			if (null == trayTypeObject)
				throw new System.ArgumentNullException("trayTypeObject");

			this.trayTypeObject = trayTypeObject;

			// Columns, rows, slot span and orientation stay 0 here; the grid size comes later from
			// SetCavitiyColumnAndRow, and the full lengths double as the first-to-last spans for
			// the pitch.
			this.name = trayTypeObject.Name;
			this.vialDiameter = trayTypeObject.CavityDiameter.Value;
			this.lengthX = trayTypeObject.LengthX.Value;
			this.lengthY = trayTypeObject.LengthY.Value;
			this.totalColumnLengthX = trayTypeObject.LengthX.Value;
			this.totalRowLengthY = trayTypeObject.LengthY.Value;
			this.firstCavityOffset = new Point(0,0);
			this.alternateCavityOffset = new Point(0,0);
		}


        /// <summary>
        /// Initializes a new instance of the <see cref="TrayType"/> class.
        /// </summary>
        /// <param name="trayTypeObject">The tray type object.</param>
        /// <exception cref="System.ArgumentNullException">trayTypeObject</exception>
        public TrayType(WellPlateTypeRectangle trayTypeObject)
        {
            if (null == trayTypeObject)
                throw new System.ArgumentNullException("trayTypeObject");

            this.trayTypeObject = trayTypeObject;

            this.name = trayTypeObject.Name;
            this.columns = trayTypeObject.Columns.Value;
            this.rows = trayTypeObject.Rows.Value;
            // Well plates always occupy one slot.
            this.slotSpan = 1;
            this.vialDiameter = trayTypeObject.CavityDiameter.Value;
            this.lengthX = trayTypeObject.LengthX.Value;
            this.lengthY = trayTypeObject.LengthY.Value;
            this.totalColumnLengthX = trayTypeObject.TotalColumnLengthX.Value;
            this.totalRowLengthY = trayTypeObject.TotalRowLengthY.Value;
            this.indexingOrientation = trayTypeObject.IndexingOrientation.Value;
            this.firstCavityOffset = new Point(trayTypeObject.FirstSampleOffset.Value.X, trayTypeObject.FirstSampleOffset.Value.Y);
            this.alternateCavityOffset = new Point(0, 0);
            this.slotOffsetX = trayTypeObject.SlotOffset.Value.X;
            this.slotOffsetY = trayTypeObject.SlotOffset.Value.Y;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrayType"/> class.
        /// </summary>
        /// <param name="trayTypeObject">The tray type object.</param>
        /// <exception cref="System.ArgumentNullException">trayTypeObject</exception>
        public TrayType(WellPlateTypeCustom trayTypeObject)
        {
            if (null == trayTypeObject)
                throw new System.ArgumentNullException("trayTypeObject");

            this.trayTypeObject = trayTypeObject;

            // As with the custom rack, the grid size is left to SetCavitiyColumnAndRow, and the
            // slot span stays 0.
            this.name = trayTypeObject.Name;
            this.vialDiameter = trayTypeObject.CavityDiameter.Value;
            this.lengthX = trayTypeObject.LengthX.Value;
            this.lengthY = trayTypeObject.LengthY.Value;
            this.totalColumnLengthX = trayTypeObject.LengthX.Value;
            this.totalRowLengthY = trayTypeObject.LengthY.Value;
            this.firstCavityOffset = new Point(0, 0);
            this.alternateCavityOffset = new Point(0, 0);
        }


		public TrayKind TrayKind
		{
			get
			{
				if (null == this.trayTypeObject)
				{
					return TrayKind.None;
				}

				// Chosen from the machine object's description name; a name matching none of the
				// four gives RegularVial.
				if (this.trayTypeObject.DescriptionName == "RackTypeRectangleDescription")
				{
					return TrayKind.RegularTray;
				}

				if (this.trayTypeObject.DescriptionName == "RackTypeCustomDescription")
				{
					return TrayKind.CustomTray;
				}

				if (this.trayTypeObject.DescriptionName == "WellPlateTypeRectangleDescription")
				{
					return TrayKind.RegularTrayHolder;
				}

                if (this.trayTypeObject.DescriptionName == "WellPlateTypeCustomDescription")
                {
                    return TrayKind.CustomTrayHolder;
                }

				return TrayKind.RegularVial;
			}
		}

		public double RowLengthY
		{
			get
			{
				// Pitch between neighbouring rows: the distance from first to last row, divided by
				// the gaps between them. Five rows over 0.08 m gives 0.02 m. A single row has no
				// pitch and yields zero.
				return this.Rows > 1 ? this.totalRowLengthY / (this.Rows - 1) : 0D;
			}
		}

		public double ColumnLengthX
		{
			get
			{
				// Same rule as RowLengthY: eight columns over 0.07 m give a pitch of 0.01 m, and a
				// single column gives zero.
				return this.Columns > 1 ? this.totalColumnLengthX / (this.Columns - 1) : 0D;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
		}

		/// <summary>
		/// Gets the number of columns.
		/// </summary>
		/// <value>The columns.</value>
		public int Columns
		{
			get
			{
				return this.columns;
			}
		}

		/// <summary>
		/// Gets the number of rows.
		/// </summary>
		/// <value>The rows.</value>
		public int Rows
		{
			get
			{
				return this.rows;
			}
		}

		/// <summary>
		/// Gets the slot span.
		/// </summary>
		/// <value>The slot span.</value>
		public int SlotSpan
		{
			get
			{
				return this.slotSpan;
			}
		}

		public double SlotOffsetX
		{
			get
			{
				return this.slotOffsetX;
			}
		}

		public double SlotOffsetY
		{
			get
			{
				return this.slotOffsetY;
			}
		}

		/// <summary>
		/// Gets the length X size.
		/// </summary>
		/// <value>The length X.</value>
		public double LengthX
		{
			get
			{
				return this.lengthX;
			}
		}

		public double LengthY
		{
			get
			{
				return this.lengthY;
			}
		}

        /// <summary>
        /// True if the tray can be configurerd
        /// </summary>
        public bool IsCustomTray => TrayKind == TrayKind.CustomTray || TrayKind == TrayKind.CustomTrayHolder;
        

        /// <summary>
        /// Gets the IndexingOrientation.
        /// </summary>
        /// <value>The IndexingOrientation.</value>
        public int IndexingOrientation
		{
			get
			{
				return this.indexingOrientation;
			}
		}

        /// <summary>
        /// Adds a cavity.
        /// </summary>
        /// <param name="cavity">The value to add.</param>
        /// <exception cref="System.ArgumentNullException">cavity</exception>
        public void AddCavity(RackCavity cavity)
		{
			if (null == cavity)
				throw new System.ArgumentNullException("cavity");

			// Row and column start at 0; the offset is taken from the SI values of both
			// quantities.
			this.cavities.Add(new Cavity(cavity.Index.Value, new Point(cavity.Offset.Value.QuantityX.ValueSI, cavity.Offset.Value.QuantityY.ValueSI)));
		}
        /// <summary>
        /// Adds a cavity.
        /// </summary>
        /// <param name="cavity">The value to add.</param>
        /// <exception cref="System.ArgumentNullException">cavity</exception>
        public void AddCavity(WellPlateCavity cavity)
        {
            if (null == cavity)
                throw new System.ArgumentNullException("cavity");

            this.cavities.Add(new Cavity(cavity.Index.Value, new Point(cavity.Offset.Value.QuantityX.ValueSI, cavity.Offset.Value.QuantityY.ValueSI)));
        }

        /// <summary>
        /// Gets the cavities.
        /// </summary>
        public IEnumerable<Cavity> Cavities
		{
			get
			{
				// Returns the live list, so cavities added later appear to anyone holding it.
				return this.cavities;
			}
		}


		/// <summary>
		/// Gets the position of a vial in the tray.
		/// </summary>
		/// <param name="vial">The vial.</param>
		/// <returns>The position.</returns>
		/// <remarks>
		/// Position has the origin (0,0) and is defined in meter.
		/// </remarks>
		public Point GetVialPosition(Position vial)
		{
			int column = vial.Column;
			int row = vial.Row;

			Point offset;
			offset = new Point();

			// The alternate offset applies only when both its coordinates are nonzero, and then
			// only to odd rows in the rows-in-X orientation, or to odd columns in any other
			// orientation, including 0.
			bool useAlternateOffst = alternateCavityOffset.X != 0 && alternateCavityOffset.Y != 0;
			if (useAlternateOffst)
			{
				useAlternateOffst = (IndexingOrientation == IndexingOrientationRowsX) ? (row % 2) == 1 : (column % 2) == 1;
			}

			if (useAlternateOffst)
			{
				offset = this.alternateCavityOffset;
				if (IndexingOrientation == IndexingOrientationRowsX)
				{
					// The alternate offset is measured from the row before, hence row - 1: with
					// pitches 0.01 and 0.02 and offset (0.005, 0.015), column 2 of row 3 lands at
					// (0.025, 0.055).
					return new Point((column * ColumnLengthX) + offset.X, ((row - 1) * RowLengthY) + offset.Y);
				}
				else
				{
                    // IndexingOrientationColumnsY
                    return new Point(((column - 1) * ColumnLengthX) + offset.X, (row * RowLengthY) + offset.Y);
				}
			}
			else
			{
				offset = this.firstCavityOffset;
				// For even entries, and for trays without an alternate offset, column 1 of row 2
				// with pitches 0.01 and 0.02 and offset (0.01, 0.01) lands at (0.02, 0.05).
				return new Point((column * ColumnLengthX) + offset.X, (row * RowLengthY) + offset.Y);
			}
		}

		public double VialDiameter
		{
			get
			{
				return this.vialDiameter;
			}
		}

		/// <summary>
		/// Gets the machine object reference.
		/// </summary>
		/// <value>The machine object reference.</value>
		public Base.MachineObjectReference MachineObjectReference
		{
			get
			{
				if (null == this.trayTypeObject)
				{
					return null;
				}

				return this.trayTypeObject.GetReference();
			}
		}

		/// <summary>
		/// Sets the cavitiy column and row.
		/// </summary>
		public void SetCavitiyColumnAndRow()
		{
			// Finds rows by stepping up through the cavities' Y values. Each step takes the
			// smallest Y more than half a vial diameter past the previous row, and cavities within
			// half a diameter of it get the next row number. The first row found is only a
			// starting point, and its cavities keep the row they already had. With diameter 0.01
			// and Y offsets 0.01, 0.03 and 0.05, the rows become 0, 1 and 2.
			double row = 0;
			double nextRow = 0;
			int rowCount = 0;
			if (FindNextRow(nextRow, out row))
			{
				nextRow = row;
				while (FindNextRow(nextRow, out row))
				{
					rowCount++;
					nextRow = row;

					double top = row - VialDiameter / 2;
					double bottom = row + VialDiameter / 2;

					foreach (Cavity cavity in this.cavities)
					{
						// The band includes both ends, so a cavity exactly half a diameter away
						// still joins the row.
						if (cavity.Point.Y >= top && cavity.Point.Y <= bottom)
						{
							cavity.Row = rowCount;
						}
					}


				}
			}

			// Columns are found the same way along X.
			double column = 0;
			double nextColumn = 0;
			int columnCount = 0;
            if (FindNextColumn(nextColumn, out column))
            {
                nextColumn = column;
                while (FindNextColumn(nextColumn, out column))
                {
                    nextColumn = column;
                    columnCount++;

                    double top = column - VialDiameter / 2;
					double bottom = column + VialDiameter / 2;

					foreach (Cavity cavity in this.Cavities)
					{
						if (cavity.Point.X >= top && cavity.Point.X <= bottom)
						{
							cavity.Column = columnCount;
						}
					}
                    

				}
			}

			// The counts leave out the starting row and column, hence the + 1: three distinct rows
			// give Rows = 3, and with no cavities both values become 1.
			this.columns = columnCount + 1;
			this.rows = rowCount + 1;
        }


		private bool FindNextRow(double startPoint, out double row)
		{
			// Returns the smallest Y strictly beyond startPoint plus half a diameter, or false
			// with double.MaxValue when none is left. With a non-negative diameter, each result is
			// larger than the last, which ends the caller's loop.
			double first = VialDiameter / 2 + startPoint;

			row = double.MaxValue;
			bool found = false;
			foreach (Cavity cavity in this.Cavities)
			{
				if (cavity.Point.Y > first)
				{
					if (cavity.Point.Y < row)
					{
						row = cavity.Point.Y;
						found = true;
					}
				}
			}

			return found;
		}

		private bool FindNextColumn(double startPoint, out double column)
		{
			// Same search as FindNextRow, along X.
			double first = VialDiameter / 2 + startPoint;
			
			column = double.MaxValue;
			bool found = false;
			foreach (Cavity cavity in this.Cavities)
			{
				if (cavity.Point.X > first)
				{
					if (cavity.Point.X < column)
					{
						column = cavity.Point.X;
						found = true;
					}
				}
			}

			return found;
		}


		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append("[TrayType: ");
			sb.Append(this.name);
			sb.Append(']');

			return sb.ToString();
		}
	}
}
