namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Text;
    using System;

    /// <summary>
    /// ViewModel for generic tray holder.
    /// </summary>
    public abstract class Tray : Telbezo.Palplus.Integration.Driver.Controls.ViewModelBase
	{
		private readonly TrayHolder container;
		private readonly int slotIndex;
		private readonly ObservableCollection<Position> positions = new ObservableCollection<Position>();

        /// <summary>
        /// Gets the kind of the tray.
        /// </summary>
        /// <value>The kind of the tray.</value>
        public abstract Telbezo.Palplus.PalPlusObjects.Spezialized.TrayKind TrayKind { get; }

          /// <summary>
          /// Initializes a new instance of the <see cref="Tray"/> class.
          /// </summary>
          /// <param name="container">The container.</param>
          /// <param name="slotIndex">Index of the slot.</param>
          protected Tray(TrayHolder container, int slotIndex)
		{
			this.container = container;
			this.slotIndex = slotIndex;

			// Positions are built during construction, so container and slotIndex must be assigned
			// first; Update reaches the slot through them.
			this.Update();
		}

		/// <summary>
		/// Provides access to a <see cref="Position"/> reference 
		/// </summary>
		/// <value></value>
		protected internal Position this[int index]
		{
			get
			{
				return this.positions[index];
			}
		}

		/// <summary>
		/// Clears the positions.
		/// </summary>
		protected void ClearPositions()
		{
			this.positions.Clear();
		}

        /// <summary>
        /// Adds the position.
        /// </summary>
        /// <param name="position">The position.</param>
        protected void AddPosition(Position position)
		{
			this.positions.Add(position);
		}

		protected void RemovePosition(Position position)
		{
			this.positions.Remove(position);
		}

		/// <summary>
		/// Gets the position at a specified column and row.
		/// </summary>
		/// <param name="column">The column.</param>
		/// <param name="row">The row.</param>
		/// <returns></returns>
		public Position GetPosition(int column, int row)
		{
			if (this.IsEmpty)
			{
				return null;
			}

            if (TrayType.TrayKind == PalPlusObjects.Spezialized.TrayKind.CustomTray || TrayType.TrayKind == PalPlusObjects.Spezialized.TrayKind.CustomTrayHolder)
            {
               // Custom layouts have no regular grid, so the position is found by its column and
               // row; null comes back when no cavity sits there.
               return positions.FirstOrDefault(p => p.Column == column && p.Row == row);
            }
            else
            {
                
                if (TrayType.IndexingOrientation == TrayType.IndexingOrientationRowsX)
                {
                    // Row-major lookup, zero-based: on a 4-column tray, column 2 of row 1 is entry
                    // 2 + 1 * 4 = 6. This matches the order UpdateInternal adds positions only
                    // when the tray is filled in full rows.
                    int index = column + (row * TrayType.Columns);
                    return this[index];
                }
                else
                {
                    // Positions are still stored row by row here, so the lookup is row-major: on a
                    // 4-column tray, column 2 of row 1 is entry 2 + 1 * 4 = 6.
                    int index = column + (row * TrayType.Columns);
                    return this[index];
                }
            }
		}

        /// <summary>
        /// Gets the positions.
        /// </summary>
        /// <value>The positions.</value>
        public IEnumerable<Position> Positions
		{
			get
			{
				return this.positions;
			}
		}

        /// <summary>
        /// Updates this instance.
        /// </summary>
        internal void Update()
		{
			this.UpdateInternal();
		}

        /// <summary>
        /// Updates the internal.
        /// </summary>
        protected virtual void UpdateInternal()
		{
			this.ClearPositions();

			if (null == this.TrayType)
			{
				return;
			}

			TrayType type = this.TrayType;

			// Customized trays
			if (type.TrayKind == PalPlusObjects.Spezialized.TrayKind.CustomTray || type.TrayKind == PalPlusObjects.Spezialized.TrayKind.CustomTrayHolder)
			{
				// Positions are added row by row, then by column, so the list order follows the
				// screen layout rather than the cavity indices.
				foreach (Cavity cavity in type.Cavities.OrderBy(p => p.Row).ThenBy(p => p.Column))
				{
					var position = new Position(this, cavity.Index, cavity.Column, cavity.Row);
					this.AddPosition(position);
				}
			}
			else if (this.TrayType.IndexingOrientation == TrayType.IndexingOrientationRowsX)
			{
				for (int j = 0; j < this.TrayType.Rows; j++)
				{
					for (int i = 0; i < this.TrayType.Columns; i++)
					{
						// Vial index is one-based and counts along rows: on a 4-column tray,
						// column 1 of row 2 gets 1 + 1 + 2 * 4 = 10.
						int index = 1 + i + (j * this.TrayType.Columns);

						var position = new Position(this, index, i, j);
						this.AddPosition(position);
					}
				}
			}
			else
			{
				for (int j = 0; j < this.TrayType.Rows; j++)
				{
					for (int i = 0; i < this.TrayType.Columns; i++)
					{
						// Vial index is one-based and counts down columns, while positions are
						// still added row by row: on a 3-row tray, column 2 of row 1 gets 1 + 1 +
						// 2 * 3 = 8.
						int index = 1 + j + (i * this.TrayType.Rows);

						var position = new Position(this, index, i, j);
						this.AddPosition(position);
					}
				}
			}

            // Label depends on the slot's tray and vial type, so bindings are told to refresh it
            // once the positions are rebuilt.
            base.Notify("Label");
		}

        /// <summary>
        /// Gets the length X size.
        /// </summary>
        /// <value>The length X.</value>
        public double SlotLengthX
        {
		   get
		   {
              // With no tray type, a gas bench holder reports a wider default slot than other
              // holders.
              if (Container.IsGasbenchTrayHolder)
              {
                 return this.TrayType != null ? this.TrayType.LengthX : 0.351;
              }

              return this.TrayType != null ? this.TrayType.LengthX : 0.251;

           }
		} 

		public TrayType TrayType
		{
			get
			{
				var slot = this.Slot;
				return slot != null ? slot.TrayType : null;
			}
		}

		public TraySlot Slot
		{
			get
			{
				if (null == this.container)
				{
					return null;
				}

				return this.container.GetSlot(this);
			}
		}

		public int SlotIndex
		{
			get
			{
				return this.slotIndex;
			}
		}

		public int DisplayIndex
		{
			get
			{
				int index = this.SlotIndex;
				if (index < 0)
				{
					return index;
				}

				// Display index is one-based for the screen; negative slot indexes pass through
				// unchanged.
				return ++index;
			}
		}

		public TrayHolder Container
		{
			get
			{
				return this.container;
			}
		}

		public bool IsEmpty
		{
			get
			{
				return (null == this.TrayType) || (this.TrayType == TrayType.None);
			}
		}

		public bool IsNotEmpty
		{
			get
			{
				return !this.IsEmpty;
			}
		}

		public string Label
		{
			get
			{
				// A null tray type also takes this branch; its name line is then left empty.
				if (this.TrayType != TrayType.None)
				{
					var sb = new StringBuilder();
					sb.AppendLine(this.TrayType != null ? this.TrayType.Name : string.Empty);
					// Slot is read without a null check, so a tray with no container fails here.
					sb.Append(this.Slot.VialType != null ? this.Slot.VialType.Name : string.Empty);
					return sb.ToString();
				}

				return "(no tray)";
			}
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append("[Tray: slot=");
			sb.Append(this.DisplayIndex);
			sb.Append(']');

			return sb.ToString();
		}
	}
}
