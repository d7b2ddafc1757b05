/*
 * Holds fixed terminal settings: the key codes mapped to the wheel and to the A and B buttons, the
 * 240 by 320 screen geometry at origin (0, 0), and a helper that converts a point to screen
 * coordinates relative to the enclosing host panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal
{
    public static class UIConfiguration
    {
        private static readonly Point screenOrigin = new Point(0, 0);
        private static readonly Size screenSize = new Size(240, 320);

        /// <summary>
        /// Walks up the parent chain, starting with control itself, to the nearest
        /// TerminalHostPanel and converts point as relative to that panel. Without such an ancestor
        /// the point is converted relative to control. Throws on a null control.
        /// </summary>
        public static Point TerminalPointToScreen(Control control, Point point)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            // Find the TerminalHostPanel
            Control current = control;
            while (current != null && !(current is TerminalHostPanel))
            {
                current = current.Parent;
            }

            // Calculate the screen coordinates of a Control placed somewhere in the workarea.
            if (current != null)
            {
                return current.PointToScreen(point);
            }

            // control was not within the workarea.
            return control.PointToScreen(point);
        }

        public static Keys WheelClockwise
        {
            get { return Keys.Up; }
        }

        public static Keys WheelCounterClockwise
        {
            get { return Keys.Down; }
        }

        public static Keys ButtonA
        {
            get { return Keys.A; }
        }

        public static Keys ButtonB
        {
            get { return Keys.B; }
        }

        public static Point ScreenOrigin
        {
            get { return screenOrigin; }
        }

        public static Size ScreenSize
        {
            get { return screenSize; }
        }

        public static Rectangle ScreenRectangle
        {
            get
            {
                Size size = ScreenSize;
                // Built from the fixed origin and size, so it is always (0, 0, 240, 320).
                return new Rectangle(screenOrigin.X, screenOrigin.Y, size.Width, size.Height);
            }
        }
    }
}
