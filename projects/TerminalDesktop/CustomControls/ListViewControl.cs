namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Derivation of ListView that will handle
    /// the LogicalButtons.
    /// </summary>
    public class ListViewControl : ListView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewControl"/> class.
        /// </summary>
        public ListViewControl()
        {
            this.KeyDown += this.HandleKeyDown;
        }

        /// <summary>
        /// Handler for the Key Down event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The key Event args /remarks></param>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // Counterclockwise moves down and clockwise moves up, the same as FormattedListView.
            // Only the first selected row is moved. With no selection, or at either end, nothing
            // changes but the key is still consumed.
            if (e.KeyCode == UIConfiguration.WheelCounterClockwise)
            {
                e.Handled = true;

                for (var i = 0; i < this.Items.Count; i++)
                {
                    if (this.Items[i].Selected)
                    {
                        if (i + 1 < this.Items.Count)
                        {
                            this.Items[i].Selected = false;
                            this.Items[i + 1].Selected = true;
                            this.Items[i + 1].Focused = true;
                        }

                        break;
                    }
                }
            }
            else if (e.KeyCode == UIConfiguration.WheelClockwise)
            {
                e.Handled = true;

                for (var i = 0; i < this.Items.Count; i++)
                {
                    if (this.Items[i].Selected)
                    {
                        if (i - 1 >= 0)
                        {
                            this.Items[i].Selected = false;
                            this.Items[i - 1].Selected = true;
                            this.Items[i - 1].Focused = true;
                        }

                        break;
                    }
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                // Return raises the ListView's Click, so Click handlers serve both taps and the
                // Return key.
                this.OnClick(EventArgs.Empty);
            }
        }
    }
}
