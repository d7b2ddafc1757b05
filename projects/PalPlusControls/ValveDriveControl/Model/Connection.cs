using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Telbezo.Palplus.Integration.Driver.Controls;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    /// <summary>
    ///     Connection-Datenhaltung: one tube from a port of a valve drive (start) to a port of
    ///     another one (target). An input (pump, sampler) or an output (waste, detector) has only
    ///     one of both ends.
    /// </summary>
    public class Connection : ViewModelBase
    {
        /// <summary>
        ///     private Felder
        /// </summary>
        private string startParentObject;

        /// <summary>
        ///     private Felder
        /// </summary>
        private int? startChildObject;

        /// <summary>
        ///     private Felder
        /// </summary>
        private string targetParentObject;

        /// <summary>
        ///     private Felder
        /// </summary>
        private int? targetChildObject;

        /// <summary>
        ///     private Felder
        /// </summary>
        private string type;

        /// <summary>
        ///     private Felder
        /// </summary>
        private string errorMarker = string.Empty;

        /// <summary>
        ///     private Felder
        /// </summary>
        private bool isSelectedConnection;

        /// <summary>
        ///     private Felder
        /// </summary>
        private List<SimpleValveInformation> valveInformations;

        /// <summary>
        ///     private Felder
        /// </summary>
        private List<string> errors = new List<string>();

        /// <summary>
        ///     private Felder: the colour (a Color; null for the default) and the lines are kept in
        ///     fields of no WPF type and the lines are created on first use, so that connections
        ///     (and the tubing files they are read from) can be used without the WPF assemblies
        /// </summary>
        private object connectionColor;

        /// <summary>
        ///     private Felder
        /// </summary>
        private ObservableCollection<Line> lines;

        /// <summary>
        ///     Event: the valve drive or the port of one end changed (editor only)
        /// </summary>
        public event EventHandler PortChanged;

        /// <summary>
        ///     Event: the result of the validation changed (editor only)
        /// </summary>
        public event EventHandler ErrorsChanged;

        /// <summary>
        ///     Konstruktor: a new, empty connection in the editor, checked against the valves
        /// </summary>
        /// <param name="valveInformations">
        ///     valves and ports that can be chosen
        /// </param>
        public Connection(List<SimpleValveInformation> valveInformations)
        {
            ValveInformations = valveInformations;
        }

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="startParentObject">
        ///     name of the start valve drive, null for none
        /// </param>
        /// <param name="startChildObject">
        ///     start port
        /// </param>
        /// <param name="targetParentObject">
        ///     name of the target valve drive, null for none
        /// </param>
        /// <param name="targetChildObject">
        ///     target port
        /// </param>
        /// <param name="startPoint">
        ///     point on the screen where the connection starts
        /// </param>
        public Connection(string startParentObject, int? startChildObject, string targetParentObject, int? targetChildObject, Point startPoint)
        {
            this.startParentObject = startParentObject;
            this.startChildObject = startChildObject;
            this.targetParentObject = targetParentObject;
            this.targetChildObject = targetChildObject;
            StartPoint = startPoint;
        }

        #region Properties

        /// <summary>
        ///     Name of the start valve drive
        /// </summary>
        public string StartParentObject
        {
            get
            {
                return startParentObject;
            }
            set
            {
                startParentObject = value;
                OnPortChanged("StartParentObject");
            }
        }

        /// <summary>
        ///     Start port
        /// </summary>
        public int? StartChildObject
        {
            get
            {
                return startChildObject;
            }
            set
            {
                startChildObject = value;
                OnPortChanged("StartChildObject");
            }
        }

        /// <summary>
        ///     Name of the target valve drive
        /// </summary>
        public string TargetParentObject
        {
            get
            {
                return targetParentObject;
            }
            set
            {
                targetParentObject = value;
                OnPortChanged("TargetParentObject");
            }
        }

        /// <summary>
        ///     Target port
        /// </summary>
        public int? TargetChildObject
        {
            get
            {
                return targetChildObject;
            }
            set
            {
                targetChildObject = value;
                OnPortChanged("TargetChildObject");
            }
        }

        /// <summary>
        ///     What the tube is or leads to (Pump, Sampler, Loop, Column, Waste, Detector, ...)
        /// </summary>
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
                OnPropertyChanged("Type");
                Validate();
            }
        }

        /// <summary>
        ///     Point on the screen where the connection starts
        /// </summary>
        public Point StartPoint { get; private set; }

        /// <summary>
        ///     The drawn pieces of the tube
        /// </summary>
        public ObservableCollection<Line> Lines
        {
            get
            {
                return lines ?? (lines = new ObservableCollection<Line>());
            }
        }

        /// <summary>
        ///     Colour of the tube (the colour of the input that feeds it)
        /// </summary>
        public Color ConnectionColor
        {
            get
            {
                return connectionColor is Color ? (Color)connectionColor : Line.DefaultLineColor;
            }
            set
            {
                connectionColor = value;
            }
        }

        /// <summary>
        ///     "!" when the connection uses a port that another connection uses too
        /// </summary>
        public string ErrorMarker
        {
            get
            {
                return errorMarker;
            }
            set
            {
                errorMarker = value;
                OnPropertyChanged("ErrorMarker");
            }
        }

        /// <summary>
        ///     Messages of what is wrong with the connection; empty when it is complete
        /// </summary>
        public List<string> Errors
        {
            get
            {
                return errors;
            }
        }

        /// <summary>
        ///     The connection is the selected row of the editor.
        /// </summary>
        public bool IsSelectedConnection
        {
            get
            {
                return isSelectedConnection;
            }
            set
            {
                isSelectedConnection = value;
                OnPropertyChanged("IsSelectedConnection");
            }
        }

        /// <summary>
        ///     Valves and their ports that the ends can name; the connection is checked against them.
        /// </summary>
        public List<SimpleValveInformation> ValveInformations
        {
            get
            {
                return valveInformations;
            }
            set
            {
                valveInformations = value;
                OnPropertyChanged("ValveInformations");
                Validate();
            }
        }

        /// <summary>
        ///     The connection is edited; only then are PortChanged and ErrorsChanged raised.
        /// </summary>
        public bool IsUsedByEditor { get; set; }

        #endregion

        /// <summary>
        ///     Draws all lines of the tube in the colour.
        /// </summary>
        public void SetColor(Color color)
        {
            foreach (var line in Lines)
            {
                line.Stroke = new SolidColorBrush(color);
            }
        }

        private void OnPortChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
            Validate();
            var handler = PortChanged;
            if (IsUsedByEditor && handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        ///     Checks the connection against the valves: a type, at least one end, and each end a
        ///     known valve with one of its ports.
        /// </summary>
        private void Validate()
        {
            if (valveInformations == null)
            {
                return;
            }

            var newErrors = new List<string>();
            if (string.IsNullOrEmpty(type))
            {
                newErrors.Add("No type is selected.");
            }

            if (startParentObject == null && targetParentObject == null)
            {
                newErrors.Add("Neither a start nor a target valve drive is selected.");
            }

            CheckEnd(startParentObject, startChildObject, "start", newErrors);
            CheckEnd(targetParentObject, targetChildObject, "target", newErrors);

            if (startParentObject != null && startParentObject.Equals(targetParentObject) && startChildObject == targetChildObject)
            {
                newErrors.Add("Start and target are the same port.");
            }

            if (!newErrors.SequenceEqual(errors))
            {
                errors = newErrors;
                OnPropertyChanged("Errors");
                var handler = ErrorsChanged;
                if (IsUsedByEditor && handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        private void CheckEnd(string valveName, int? port, string end, List<string> newErrors)
        {
            if (valveName == null)
            {
                return;
            }

            var valve = valveInformations.FirstOrDefault(x => x.Name.Equals(valveName));
            if (valve == null)
            {
                newErrors.Add(string.Format("The {0} valve drive {1} does not exist.", end, valveName));
            }
            else if (port == null || !valve.Ports.Contains(port.Value))
            {
                newErrors.Add(string.Format("Select a {0} port of {1}.", end, valveName));
            }
        }
    }
}
