using System.Windows;
using Telbezo.Palplus.Integration.Driver.Controls;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    /// <summary>
    ///     Port-Datenhaltung: one port of a drawn valve drive
    /// </summary>
    public class Port : ViewModelBase
    {
        /// <summary>
        ///     private Felder
        /// </summary>
        private bool portFailure;

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="point">
        ///     top-left corner of the port's box in the valve drive control
        /// </param>
        /// <param name="portNumber">
        ///     Portnummer (0 is the centre and 99 the passive mark of a selector valve)
        /// </param>
        /// <param name="angle">
        ///     angle on the valve circle in degrees, 0 at the top, clockwise
        /// </param>
        public Port(Point point, int portNumber, double angle)
        {
            Point = point;
            PortNumber = portNumber;
            Angle = angle;
        }

        /// <summary>
        ///     Portnummer
        /// </summary>
        public int PortNumber { get; private set; }

        /// <summary>
        ///     Winkel in Grad
        /// </summary>
        public double Angle { get; private set; }

        /// <summary>
        ///     Punkt (top-left corner of the port's box)
        /// </summary>
        public Point Point { get; private set; }

        /// <summary>
        ///     The port is used by more than one connection; the view lets it flash.
        /// </summary>
        public bool PortFailure
        {
            get
            {
                return portFailure;
            }
            set
            {
                portFailure = value;
                OnPropertyChanged("PortFailure");
            }
        }
    }
}
