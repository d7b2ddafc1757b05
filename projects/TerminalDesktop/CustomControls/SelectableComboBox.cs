/*
 * A drop-down-list combo box driven by keys. Return switches edit mode on or off, and switching it
 * on opens the list through the native CB_SHOWDROPDOWN message. While editing, the wheel keys step
 * SelectedIndex within its bounds. The IsEditing setter raises EditModeChanged with StartEdit or
 * EndEdit on each real change, and losing focus ends editing. Gaining or losing focus raises
 * SelectionChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    public class SelectableComboBox : ComboBox, IComponent, IDisposable, ISelectableEditControl
    {
        private const int CB_SHOWDROPDOWN = 0x14f;
        private const int TRUE = 1;
        private const int FALSE = 0;

        /// <summary>
        /// Backing store for the explicit IComponent.Site; it is cleared on dispose.
        /// </summary>
        private ISite site;
        private bool editMode;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        public event EventHandler<EditModeEventArgs> EditModeChanged;
        public event EventHandler SelectionChanged;

        public SelectableComboBox()
        {
            // DropDownList keeps the text uneditable, so only list items can be chosen.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.KeyDown += new KeyEventHandler(HandleKeyDown);

            this.GotFocus += new EventHandler(HandleGotFocus);
            this.LostFocus += new EventHandler(HandleLostFocus);
        }

        private void OnSelectionChanged(EventArgs args)
        {
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(this, args ?? EventArgs.Empty);
            }
        }

        private void OnEditModeChanged(EditModeEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            if (EditModeChanged != null)
            {
                this.EditModeChanged(this, args);
            }
        }

        public void ShowDropDown()
        {
            // Skips the native call while a Site is set, as when the control is hosted in a
            // designer.
            if (this.Site == null)
            {
                // A wParam of TRUE asks the native combo box to show its list.
                SendMessage(this.Handle, CB_SHOWDROPDOWN, new IntPtr(TRUE), new IntPtr(FALSE));
            }
        }

        private void HandleLostFocus(object sender, EventArgs e)
        {
            if (this.IsEditing)
            {
                this.IsEditing = false;
            }
            // Setting false raises EndEdit only if editing was on, since the setter ignores
            // unchanged values.
            this.IsEditing = false;
            OnSelectionChanged(EventArgs.Empty);
        }

        private void HandleGotFocus(object sender, EventArgs e)
        {
            OnSelectionChanged(EventArgs.Empty);
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // edit mode
            if (e.KeyCode == Keys.Return)
            {
                // handle return unless already editing
                e.Handled = this.IsEditing == false;
                // Handled is computed from the state before the flip: the key is consumed when
                // entering edit mode and passed on when leaving it.
                this.IsEditing = !this.IsEditing;
                if (this.IsEditing)
                {
                    this.ShowDropDown();
                }
            }
            else if (e.KeyCode == UIConfiguration.WheelClockwise)
            {
                if (this.IsEditing)
                {
                    e.Handled = true;
                    // Clockwise moves toward index 0 and stops there, and counter-clockwise moves
                    // toward the last item. Outside edit mode both keys are left to the base combo
                    // box.
                    if (this.SelectedIndex > 0)
                    {
                        this.SelectedIndex--;
                    }
                }
            }
            else if (e.KeyCode == UIConfiguration.WheelCounterClockwise)
            {
                if (this.IsEditing)
                {
                    e.Handled = true;
                    if (this.SelectedIndex < this.Items.Count - 1)
                    {
                        this.SelectedIndex++;
                    }
                }
            }
            else
            {
                // do nothing
                return;
            }
        }

        #region ISelectableEditControl Members
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        public bool IsEditing
        {
            get
            {
                return this.editMode;
            }
            set
            {
                // Only real changes raise an event, so repeated assignments of the same value are
                // silent.
                if (this.editMode != value)
                {
                    this.editMode = value;
                    if (value)
                    {
                        OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.StartEdit));
                    }
                    else
                    {
                        OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.EndEdit));
                    }
                }
            }
        }

        /// <summary>
        /// Always read-only; the setter does nothing.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.Focused;
            }
        }
        #endregion

        #region IComponent Members

        ISite IComponent.Site
        {
            get
            {
                return this.site;
            }
            set
            {
                this.site = value;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// The site field is cleared after the base disposal has run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            this.site = null;
        }
        #endregion
}
}
