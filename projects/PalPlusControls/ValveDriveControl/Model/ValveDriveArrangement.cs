using System;
using System.Windows;
using Telbezo.Palplus.Integration.Driver.Controls;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    /// <summary>
    ///     ValveArrangement-Datenhaltung
    /// </summary>
    public class ValveDriveArrangement : ViewModelBase
    {
        /// <summary>
        ///     private Felder
        /// </summary>
        private int row;

        /// <summary>
        ///     private Felder
        /// </summary>
        private int column;

        /// <summary>
        ///     private Felder
        /// </summary>
        private bool isSelectedArrangement;

        /// <summary>
        ///     Event im ValveDriveArrangement
        /// </summary>
        public event EventHandler ArrangementChanged;

        /// <summary>
        ///     private Felder
        /// </summary>
        private string errorMarker = string.Empty;

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="row">
        ///     Reihe
        /// </param>
        /// <param name="column">
        ///     Spalte
        /// </param>
        /// <param name="name">
        ///     Name
        /// </param>
        public ValveDriveArrangement(int row, int column, string name)
        {
            // Row and Column are written to the backing fields directly. This skips the setter
            // guard and raises no change notification while the object is being built.
            this.row = row;
            this.column = column;
            Name = name;
            IsSelectedArrangement = false;
            // IsUsedByEditor starts false, so the Row and Column setters accept any value until a
            // caller switches editor mode on.
            IsUsedByEditor = false;
        }

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="row">
        ///     Reihe
        /// </param>
        /// <param name="column">
        ///     Spalte
        /// </param>
        /// <param name="name">
        ///     Name
        /// </param>
        /// <param name="valveType">
        ///     valveType
        /// </param>
        /// <param name="numberOfPorts">
        ///     Anzahl der Ports
        /// </param>
        public ValveDriveArrangement(int row, int column, string name, string valveType, int numberOfPorts)
        {
            // The same as the short constructor, but it also records the valve type and port
            // count. No port list is built here.
            this.row = row;
            this.column = column;
            Name = name;
            ValveType = valveType;
            NumberOfPorts = numberOfPorts;
            IsSelectedArrangement = false;
            IsUsedByEditor = false;
        }

        #region Properties

        /// <summary>
        ///     Reihe
        /// </summary>
        public int Row
        {
            get
            {
                return row;
            }
            set
            {
                // The condition reads as (selected AND editor) OR not editor. In editor mode, only
                // the selected arrangement may move. A value assigned to any other arrangement is
                // dropped without an error or a notification.
                if (isSelectedArrangement && IsUsedByEditor || !IsUsedByEditor)
                {
                    row = value;
                    OnPropertyChanged("Row");
                    // ArrangementChanged is raised only in editor mode, after PropertyChanged, so
                    // that listeners see the new value already in place.
                    if (IsUsedByEditor)
                    {
                        OnArrangementChanged(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        ///     Spalte
        /// </summary>
        public int Column
        {
            get
            {
                return column;
            }
            set
            {
                // This follows the same rule as Row: in editor mode, only the selected arrangement
                // accepts a new column.
                if (isSelectedArrangement && IsUsedByEditor || !IsUsedByEditor)
                {
                    column = value;
                    OnPropertyChanged("Column");
                    if (IsUsedByEditor)
                    {
                        OnArrangementChanged(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        ///     Auslösen eines Events, wenn sich etwas im ValveDriveArrangement geändert hat
        /// </summary>
        /// <param name="e">
        ///     e
        /// </param>
        protected void OnArrangementChanged(EventArgs e)
        {
            // The handler is copied to a local first, so a subscriber that detaches between the
            // null check and the call cannot cause a null invocation.
            EventHandler handler = ArrangementChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        ///     IsSelectedArrangement
        /// </summary>
        public bool IsSelectedArrangement
        {
            get
            {
                return isSelectedArrangement;
            }
            set
            {
                // Setting the selection raises PropertyChanged even when the value does not
                // change. It does not raise ArrangementChanged.
                isSelectedArrangement = value;
                OnPropertyChanged("IsSelectedArrangement");
            }
        }

        /// <summary>
        ///     IsUsedByEditor
        /// </summary>
        public bool IsUsedByEditor { get; set; }

        /// <summary>
        ///     Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     ValveType
        /// </summary>
        public string ValveType { get; set; }

        /// <summary>
        ///     NumberOfPorts
        /// </summary>
        public int NumberOfPorts { get; set; }

        /// <summary>
        ///     StartPoint
        /// </summary>
        public Point StartPoint { get; set; }

        /// <summary>
        ///     ErrorMarker
        /// </summary>
        public string ErrorMarker
        {
            get
            {
                return errorMarker;
            }
            set
            {
                // ErrorMarker starts as an empty string, not null. Every assignment notifies
                // bindings.
                errorMarker = value;
                OnPropertyChanged("ErrorMarker");
            }
        }

        #endregion
    }
}
