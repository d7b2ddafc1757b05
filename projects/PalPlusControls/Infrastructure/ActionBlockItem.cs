using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Telbezo.Palplus.Integration.Controls.Infrastructure
{
    /// <summary>
    /// The bar of one action block in the overlapping chart. A bar is at least one point wide and
    /// high, so that short blocks stay visible.
    /// </summary>
    public class ActionBlockItem : Border
    {
        private const double MinimumSize = 1.0;

        public ActionBlockItem(double width, double height, Brush fill, Brush stroke, double strokeThickness, string toolTip)
        {
            ItemWidth = Math.Max(width, MinimumSize);
            ItemHeight = Math.Max(height, MinimumSize);
            Width = ItemWidth;
            Height = ItemHeight;
            Background = fill;
            BorderBrush = stroke;
            BorderThickness = new Thickness(strokeThickness);
            ToolTip = toolTip;
            SnapsToDevicePixels = true;
        }

        /// <summary>Gets the width the bar takes.</summary>
        public double ItemWidth { get; private set; }

        /// <summary>Gets the height the bar takes.</summary>
        public double ItemHeight { get; private set; }
    }
}
