/*
 * Paints scroll-bar buttons. PaintScrollBar fills the rectangle, and can draw a one-pixel border
 * on the bottom edge for Top docking or the top edge for Bottom docking. It can also fill a
 * triangular arrow whose direction follows the dock side. The arrow is built from three points
 * around the origin (a base arrowWidth wide and a tip arrowHeight away) and then offset to a
 * middle point derived from the rectangle.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    public class ScrollBarHost
    {
        internal void Paint(PaintEventArgs args)
        {
            Rectangle rect = args.ClipRectangle;

        }
    }

    internal static class ScrollBarRenderer
    {
        internal static void PaintScrollBar(PaintEventArgs pe, Rectangle rectangle, Brush backroundBrush, Brush arrowBrush, Pen pen, DockStyle dock, bool drawArrow, bool drawBorder, int arrowWidth, int arrowHeight)
        {
            pe.Graphics.FillRectangle(backroundBrush, rectangle);
            if (drawBorder)
            {
                // The border line spans x 0 to the rectangle's width; Left and Right docking get
                // no border.
                if (dock == DockStyle.Top)
                {
                    pe.Graphics.DrawLine(pen, 0, rectangle.Bottom, rectangle.Width, rectangle.Bottom);
                }
                if (dock == DockStyle.Bottom)
                {
                    pe.Graphics.DrawLine(pen, 0, rectangle.Top, rectangle.Width, rectangle.Top);
                }
            }
            if (drawArrow)
            {
                // left point is the first point of the arrow
                Point leftPointDown = new Point(-arrowWidth / 2, 0);
                // right point is the second point of the arrow
                Point rightPointDown = new Point(+arrowWidth / 2, 0);
                // bottom point is the third point of the arrow
                Point bottomPoint = new Point(0, arrowHeight);

                int middleX;
                int middleY;

                // The tip length also sets the shift applied to the middle point, so the triangle,
                // not just its base, sits around the rectangle's centre.
                int offSetY = arrowHeight;

                switch (dock)
                {
                    // case when arrow is for the Down Button
                    case DockStyle.Bottom:
                        middleX = (rectangle.Left + rectangle.Right) / 2;
                        // Trace for a 20x20 rectangle at the origin with an arrow 8 wide and 4
                        // high: the middle is (10, 8), giving a downward triangle (6, 8), (14, 8),
                        // (10, 12) around y 10. Integer division truncates toward zero, so an odd
                        // height such as 5 shifts by only 2.
                        middleY = -offSetY / 2 + (rectangle.Top + rectangle.Bottom) / 2;
                        leftPointDown.Offset(middleX, middleY);
                        rightPointDown.Offset(middleX, middleY);
                        bottomPoint.Offset(middleX, middleY);
                        pe.Graphics.FillPolygon(arrowBrush, new Point[] { leftPointDown, rightPointDown, bottomPoint });
                        break;

                    // case when arrow is for the Up Button
                    case DockStyle.Top:
                        middleX = (rectangle.Left + rectangle.Right) / 2;
                        // For the same rectangle and arrow, the middle is (10, 12) and the
                        // triangle is (10, 8), (14, 12), (6, 12), pointing up.
                        middleY = offSetY / 2 + (rectangle.Top + rectangle.Height) / 2;
                        bottomPoint = new Point(0, -arrowHeight);
                        leftPointDown.Offset(middleX, middleY);
                        rightPointDown.Offset(middleX, middleY);
                        bottomPoint.Offset(middleX, middleY);
                        pe.Graphics.FillPolygon(arrowBrush, new Point[] { bottomPoint, rightPointDown, leftPointDown });
                        break;

                    case DockStyle.Left:
                        middleX = -offSetY / 2 + (rectangle.Left + rectangle.Right) / 2;
                        middleY = (rectangle.Top + rectangle.Bottom) / 2;
                        leftPointDown = new Point(0, -arrowWidth / 2);
                        rightPointDown = new Point(0, +arrowWidth / 2);
                        // Left and Right turn the base vertical, spanning arrowWidth along y, with
                        // the tip arrowHeight to the left or to the right of it.
                        bottomPoint = new Point(-arrowHeight, 0);
                        leftPointDown.Offset(middleX, middleY);
                        rightPointDown.Offset(middleX, middleY);
                        bottomPoint.Offset(middleX, middleY);
                        pe.Graphics.FillPolygon(arrowBrush, new Point[] { leftPointDown, rightPointDown, bottomPoint });
                        break;

                    case DockStyle.Right:
                        middleX = -offSetY / 2 + (rectangle.Left + rectangle.Right) / 2;
                        middleY = (rectangle.Top + rectangle.Bottom) / 2;
                        leftPointDown = new Point(0, -arrowWidth / 2);
                        rightPointDown = new Point(0, +arrowWidth / 2);
                        bottomPoint = new Point(arrowHeight, 0);
                        leftPointDown.Offset(middleX, middleY);
                        rightPointDown.Offset(middleX, middleY);
                        bottomPoint.Offset(middleX, middleY);
                        pe.Graphics.FillPolygon(arrowBrush, new Point[] { leftPointDown, rightPointDown, bottomPoint });
                        break;

                    // Fill and None draw no arrow, only the background and no border.
                    default:
                        break;
                }
            }
        }
    }

}
