using System;
using System.Collections.Generic;
using System.Windows;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel
{
    /// <summary>
    /// Base of the view models of one valve drive. It knows the drive (name, id, valve type) and
    /// where the drive is drawn: its cell in the grid of drives (Row, Column) as a rectangle from
    /// StartPoint to EndPoint on the screen. The drive's control reports its geometry back
    /// (PortList, Origin, ValveDriveRadius and PortRadius, all relative to StartPoint); every
    /// change of it raises PortListChanged, so the tubes can be routed once all drives know theirs.
    /// </summary>
    public abstract class ValveDriveViewModelBase : ViewModelBase
    {
        /// <summary>
        /// The parameter of a valve that holds its actual rotor position.
        /// </summary>
        public const string ActualPositionParameterName = "ActualPosition";

        /// <summary>
        /// The parameter of a valve drive that tells whether the drive is highlighted on the robot.
        /// </summary>
        private const string ShowLocationParameterName = "ShowLocation";

        /// <summary>
        /// Size of the cell of one drive: room for the valve circle (outer radius 200, 200 below
        /// it), its label and status light above.
        /// </summary>
        private const double CellWidth = 600;

        private const double CellHeight = 700;

        /// <summary>
        /// Space between two cells, where the tubes between the drives run.
        /// </summary>
        private const double Margin = 100;

        private string name;
        private string typeName;
        private string parentName;
        private double valveDrivePosition;
        private int currentPort;
        private int portStatus;
        private bool showLocation;
        private int row;
        private int column;
        private Point startPoint;
        private Point endPoint;
        private Point origin;
        private int portRadius;
        private double valveDriveRadius;
        private IList<Port> portList = new List<Port>();

        /// <summary>
        /// Raised when the port list or the geometry the control reports changes.
        /// </summary>
        public event EventHandler PortListChanged;

        protected ValveDriveViewModelBase(IMachineObjectData valveDrive)
        {
            if (valveDrive == null)
            {
                throw new ArgumentNullException("valveDrive");
            }
            Guid = valveDrive.ObjectId;
            name = valveDrive.Name;
            parentName = valveDrive.Name;
            if (valveDrive.MachineObjectDescription != null && valveDrive.MachineObjectDescription.HasParameter(ShowLocationParameterName))
            {
                var value = valveDrive.GetParameter(ShowLocationParameterName).Value;
                showLocation = value is bool && (bool)value;
            }
        }

        #region Drive

        /// <summary>
        /// Id of the valve drive; status updates name the drive by it.
        /// </summary>
        public Guid Guid { get; private set; }

        /// <summary>
        /// Name of the valve (or of the drive when it has no valve).
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Name of the valve type.
        /// </summary>
        public string TypeName
        {
            get { return typeName; }
            set
            {
                typeName = value;
                OnPropertyChanged("TypeName");
            }
        }

        /// <summary>
        /// Name of the valve drive; arrangements and connections name the drive by it.
        /// </summary>
        public string ParentName
        {
            get { return parentName; }
            set
            {
                parentName = value;
                OnPropertyChanged("ParentName");
            }
        }

        /// <summary>
        /// Rotor position in degrees.
        /// </summary>
        public double ValveDrivePosition
        {
            get { return valveDrivePosition; }
            set
            {
                valveDrivePosition = value;
                OnPropertyChanged("ValveDrivePosition");
            }
        }

        /// <summary>
        /// Number of ports of a selector valve.
        /// </summary>
        public int NumberOfPorts { get; protected set; }

        /// <summary>
        /// Angle of port 1 of a selector valve.
        /// </summary>
        public double OffsetPort1 { get; protected set; }

        /// <summary>
        /// The port the valve is switched to.
        /// </summary>
        public int CurrentPort
        {
            get { return currentPort; }
            set
            {
                currentPort = value;
                OnPropertyChanged("CurrentPort");
            }
        }

        /// <summary>
        /// The port the control shows as the valve's position.
        /// </summary>
        public int PortStatus
        {
            get { return portStatus; }
            set
            {
                portStatus = value;
                OnPropertyChanged("PortStatus");
            }
        }

        /// <summary>
        /// The drive is highlighted (its status light is blue).
        /// </summary>
        public bool ShowLocation
        {
            get { return showLocation; }
            set
            {
                showLocation = value;
                OnPropertyChanged("ShowLocation");
            }
        }

        #endregion

        #region Placement

        /// <summary>
        /// Row of the drive's cell, from 1.
        /// </summary>
        public int Row
        {
            get { return row; }
            set
            {
                row = value;
                OnPropertyChanged("Row");
            }
        }

        /// <summary>
        /// Column of the drive's cell, from 1.
        /// </summary>
        public int Column
        {
            get { return column; }
            set
            {
                column = value;
                OnPropertyChanged("Column");
            }
        }

        /// <summary>
        /// Top left corner of the drive's cell on the screen.
        /// </summary>
        public Point StartPoint
        {
            get { return startPoint; }
            private set
            {
                startPoint = value;
                OnPropertyChanged("StartPoint");
            }
        }

        /// <summary>
        /// Bottom right corner of the drive's cell on the screen, including the space to the next
        /// cell.
        /// </summary>
        public Point EndPoint
        {
            get { return endPoint; }
            private set
            {
                endPoint = value;
                OnPropertyChanged("EndPoint");
            }
        }

        /// <summary>
        /// Space between two cells.
        /// </summary>
        public double ValveDriveMargin
        {
            get { return Margin; }
        }

        /// <summary>
        /// Places the drive in row 1, at the given position (from 0) from the left.
        /// </summary>
        public void CalculateScreenPosition(int index)
        {
            Place(1, index + 1);
        }

        /// <summary>
        /// Places the drive in the cell of the arrangement.
        /// </summary>
        public void CalculateScreenPositionArray(ValveDriveArrangement arrangement)
        {
            Place(arrangement.Row, arrangement.Column);
        }

        private void Place(int newRow, int newColumn)
        {
            Row = newRow;
            Column = newColumn;
            StartPoint = new Point(Margin + (newColumn - 1) * (CellWidth + Margin), Margin + (newRow - 1) * (CellHeight + Margin));
            EndPoint = new Point(StartPoint.X + CellWidth + Margin, StartPoint.Y + CellHeight + Margin);
        }

        #endregion

        #region Geometry reported by the control

        /// <summary>
        /// The ports as drawn (points relative to StartPoint).
        /// </summary>
        public IList<Port> PortList
        {
            get { return portList; }
            set
            {
                portList = value;
                OnPropertyChanged("PortList");
                OnPortListChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Centre of the valve circle, relative to StartPoint.
        /// </summary>
        public Point Origin
        {
            get { return origin; }
            set
            {
                origin = value;
                OnPropertyChanged("Origin");
                OnPortListChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Radius of the valve circle.
        /// </summary>
        public double ValveDriveRadius
        {
            get { return valveDriveRadius; }
            set
            {
                valveDriveRadius = value;
                OnPropertyChanged("ValveDriveRadius");
                OnPortListChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Radius of a port.
        /// </summary>
        public int PortRadius
        {
            get { return portRadius; }
            set
            {
                portRadius = value;
                OnPropertyChanged("PortRadius");
                OnPortListChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnPortListChanged(EventArgs e)
        {
            var handler = PortListChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
    }
}
