namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System.Drawing;

    /// <summary> Consolidates the rendering effects of edit controls. </summary>
    internal static class EditControlRenderer
    {
        /// <summary> XP-THEME-COLOR: Palplus Dark Blue. </summary> 
        private static readonly Pen blackPen = new Pen(Color.FromArgb(89, 139, 166));

        /// <summary> Light gray. </summary> 
        private static readonly Pen grayPen = new Pen(Color.LightGray);

        /// <summary> Renders a selection border around the control. </summary>
        /// <param name="graphics"> The graphics rendering device.</param>
        /// <param name="editBounds"> The bounds of the control being rendere.</param>
        internal static void RenderSelectedBorder(Graphics graphics, Rectangle editBounds)
        {
            // Draw the bottom and right edges
            graphics.DrawLine(grayPen, editBounds.X, editBounds.Bottom, editBounds.Right, editBounds.Bottom);
            // Right is X plus Width, so X 10 and Width 50 put this edge at x 60, the first column
            // past the width.
            graphics.DrawLine(grayPen, editBounds.Right, editBounds.Y, editBounds.Right, editBounds.Bottom);

            // Draw the top and left edges
            graphics.DrawLine(blackPen, editBounds.X, editBounds.Y, editBounds.Right, editBounds.Y);
            // The dark lines are drawn after the gray ones, so they cover the shared corner pixels
            // at top-right and bottom-left.
            graphics.DrawLine(blackPen, editBounds.X, editBounds.Y, editBounds.X, editBounds.Bottom);
        }
    }
}
