namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary> Defines a list container that will allow selectable edit controls to display themselves in a standard 
    /// format.  This container will work with controls that conform to the <see cref="ISelectableEditControl"/> interface
    /// to provide a consistent list style with selection states. </summary>
    public partial class ControlListContainer : ContainerControl
    {
        private int spacing = 0;
        private bool handlingControls;

        public ControlListContainer()
        {
            InitializeComponent();
        }

        /// <summary> Gets the controls that are in the Edit Mode. </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IEnumerable<ISelectableEditControl> SelectedItems
        {
            get
            {
                // Re-enumerated on each read, in Controls order; children that are not
                // ISelectableEditControl are skipped.
                foreach (Control item in Controls)
                {
                    ISelectableEditControl selectedItem = item as ISelectableEditControl;
                    if (selectedItem != null && selectedItem.IsSelected)
                    {
                        yield return selectedItem;
                    }
                }
            }
        }

        /// <summary> Gets the item in edit mode. </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ISelectableEditControl SelectedItem
        {
            get
            {
                // Null when no item is selected; with several selected, the first in Controls
                // order wins.
                return SelectedItems.FirstOrDefault();
            }
        }

        /// <summary> Sorts, wires and lays out the children whenever a control is added to the list. </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!handlingControls)
            {
                handlingControls = true;
                try
                {
                    HandleControlsModified(Controls);
                }
                finally
                {
                    handlingControls = false;
                }
            }
        }

        /// <summary> Gets and sets the spacing between the child objects.</summary>
        public int Spacing
        {
            get
            {
                return spacing;
            }

            set 
            {
                // Layout reruns only when the value actually changes.
                if (spacing != value)
                {
                    spacing = value;
                    LayoutControls(Controls);
                }
            }
        }

        /// <summary> Responds to the list being added or removed by making sure that the contained controls events 
        /// are appropriately subscribed, and that the controls are laid out. </summary> 
        /// <param name="collection"> The collection being added or removed.</param>
        protected void HandleControlsModified(Control.ControlCollection collection)
        {
            SortedList<int, Control> controlRation = new SortedList<int, Control>();
            foreach (Control aControl in collection)
            {
                // SortedList.Add throws ArgumentException when two children share a TabIndex.
                controlRation.Add(aControl.TabIndex, aControl);
            }

            // Clearing and re-adding puts Controls in TabIndex order, which LayoutControls then
            // stacks top to bottom.
            collection.Clear();
            foreach (Control aControl in controlRation.Values)
            {
                collection.Add(aControl);
            }

            foreach (Control item in collection)
            {
                ISelectableEditControl editControl = item as ISelectableEditControl;
                if (editControl != null)
                {
                    // Removing first keeps repeated calls from attaching the handler twice.
                    editControl.SelectionChanged -= ListControlSelected;
                    editControl.SelectionChanged += ListControlSelected;
                }
            }

            LayoutControls(collection);
        }

        /// <summary> Rearranges the controls in the list. </summary>
        public void LayoutControls()
        {
            LayoutControls(Controls);
        }

        /// <summary> Rearranges the controls in the list. </summary>
        /// <param name="collection"> The collection being added or removed.</param>
        public void LayoutControls(Control.ControlCollection collection)
        {
            // Example: Spacing 4 and heights 20 and 30 give tops 4 and 28, with the next at 62.
            int newTop = Spacing;
            foreach (Control item in collection)
            {
                item.Left = Spacing;
                item.Top = newTop;
                newTop += item.Height + Spacing;
            }
        }

        private void ListControlSelected(object sender, System.EventArgs e)
        {
            Control control = sender as Control;
            // Ignores senders that are not currently children of this container.
            if (control != null && control.Parent == this)
            {
                ScrollTo(control);
            }
        }

        private void ScrollTo(Control control)
        {
            // Layout is suspended so moving every child produces one layout pass.
            SuspendLayout();
            if (control.Location.Y + control.Height > (ClientRectangle.Bottom - Spacing))
            {
                // Example: Bottom 200, Spacing 5, a control at Y 180 with Height 40 gives offset
                // -25, moving every item up 25.
                MoveItems((ClientRectangle.Bottom - Spacing) - (control.Location.Y + control.Height));
            }
            else if (control.Location.Y < control.ClientRectangle.Top + Spacing)
            {
                MoveItems(ClientRectangle.Top + Spacing - control.Location.Y);
            }

            ResumeLayout(true);
        }

        private void MoveItems(int offset)
        {
            foreach (Control item in Controls)
            {
                // Every child shifts by the same offset, keeping their relative spacing; X is
                // unchanged.
                item.Location = new Point(item.Location.X, item.Location.Y + offset);
            }
        }
    }
}
