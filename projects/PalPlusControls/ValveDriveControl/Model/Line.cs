using System.Windows;
using System.Windows.Media;
using Telbezo.Palplus.Integration.Driver.Controls;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    /// <summary>
    ///     Line-Datenhaltung: one straight piece of a drawn tube
    /// </summary>
    public class Line : ViewModelBase
    {
        /// <summary>
        ///     colour of a tube that no input colours
        /// </summary>
        public static readonly Color DefaultLineColor = Colors.DimGray;

        /// <summary>
        ///     colour of a tube that joins two inputs
        /// </summary>
        public static readonly Color ErrorLineColor = Colors.Red;

        /// <summary>
        ///     private Felder
        /// </summary>
        private Point from;

        /// <summary>
        ///     private Felder
        /// </summary>
        private Point to;

        /// <summary>
        ///     private Felder
        /// </summary>
        private SolidColorBrush stroke;

        /// <summary>
        ///     private Felder
        /// </summary>
        private int segmentNumberForPortLine;

        /// <summary>
        ///     Konstruktor: an empty line in the default colour
        /// </summary>
        public Line()
            : this(null, DefaultLineColor)
        {
        }

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="type">
        ///     type of the connection the line belongs to
        /// </param>
        /// <param name="color">
        ///     Farbe
        /// </param>
        public Line(string type, Color color)
        {
            Type = type;
            stroke = new SolidColorBrush(color);
        }

        /// <summary>
        ///     Startpunkt
        /// </summary>
        public Point From
        {
            get
            {
                return from;
            }
            set
            {
                from = value;
                OnPropertyChanged("From");
            }
        }

        /// <summary>
        ///     Endpunkt
        /// </summary>
        public Point To
        {
            get
            {
                return to;
            }
            set
            {
                to = value;
                OnPropertyChanged("To");
            }
        }

        /// <summary>
        ///     type of the connection the line belongs to
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        ///     Farbe
        /// </summary>
        public SolidColorBrush Stroke
        {
            get
            {
                return stroke;
            }
            set
            {
                stroke = value;
                OnPropertyChanged("Stroke");
            }
        }

        /// <summary>
        ///     Segment (1 top, 2 right, 3 bottom, 4 left) of the port the line leaves; setting a
        ///     segment marks the line as a port line
        /// </summary>
        public int SegmentNumberForPortLine
        {
            get
            {
                return segmentNumberForPortLine;
            }
            set
            {
                segmentNumberForPortLine = value;
                IsPortLine = value != 0;
            }
        }

        /// <summary>
        ///     The line touches a port; it is not lengthened at that end.
        /// </summary>
        public bool IsPortLine { get; set; }
    }
}
