/*
 * Gives a grid view column a bindable Visibility by changing its Width. Hiding records the current
 * width and sets it to zero, and showing restores the recorded width. The property binds two-way
 * by default, and its change callback hands the new value to the instance handler.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    public class GridViewColumnExt : GridViewColumn
    {
        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility), typeof(GridViewColumnExt), new FrameworkPropertyMetadata(Visibility.Visible, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, GridViewColumnExt.OnVisibilityPropertyChanged));
        /// <summary>
        /// Written only when the column is hidden, so Visible restores the width from the most
        /// recent hide.
        /// </summary>
        private double _visibleWidth;

        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        private static void OnVisibilityPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridViewColumnExt column = d as GridViewColumnExt;
            if (column != null)
            {
                column.OnVisibilityChanged((Visibility)e.NewValue);
            }
        }

        private void OnVisibilityChanged(Visibility visibility)
        {
            // Hidden and Collapsed both take the else branch and both collapse the width to zero.
            if (visibility == Visibility.Visible)
            {
                this.Width = _visibleWidth;
            }
            else
            {
                _visibleWidth = Width;
                this.Width = 0;
            }
        }
    }
}
