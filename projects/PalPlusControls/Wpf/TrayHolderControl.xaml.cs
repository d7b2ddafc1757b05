namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Documents;
    using System.Windows.Shapes;

    using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
    using System.Text;

    /// <summary>
    /// Interaction logic for TrayHolderControl.xaml
    /// </summary>
    public partial class TrayHolderControl : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Holds the origin of the mouse down coordinates
        /// while interacting with the control.
        /// </summary>
        private Point startDrag;

        /// <summary>
        /// Indicates if current mouse actions 
        /// will select or unselect the vial.
        /// </summary>
        private bool unselect;

        /// <summary>
        /// Holds the selection adorner.
        /// </summary>
        private SelectionRectangleAdorner selectionRectangle;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="TrayHolderControl"/> class.
        /// </summary>
        public TrayHolderControl()
        {
            // Load resources.
            typeof(Telbezo.Palplus.Resources.ControlsResources).ToString();

            this.InitializeComponent();

            // The handlers are attached to the whole control, but every position is measured
            // relative to the canvas grid.
            this.MouseDown += new MouseButtonEventHandler(this.HandleMouseDown);
            this.MouseUp += new MouseButtonEventHandler(this.HandleMouseUp);
            this.MouseMove += new MouseEventHandler(this.HandleMouseMove);
            this.MouseEnter += new MouseEventHandler(this.HandleMouseEnterLeave);
            this.MouseLeave += new MouseEventHandler(this.HandleMouseEnterLeave);

            this.Loaded += new RoutedEventHandler(this.HandleLoaded);

            
        }
        #endregion

        #region Events

        /// <summary>
        /// Adds the selection adorner once the control is loaded.
        /// </summary>
        /// <param name="sender">The event origin sender.</param>
        /// <param name="e">The event arguments.</param>
        void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // The adorner is created on Loaded because an adorner layer can only be found once the
            // control is in the visual tree. If no layer is found, the adorner is still stored, so
            // the mouse handlers, which return early while it is null, keep running; it is just
            // never drawn.
            this.selectionRectangle = new SelectionRectangleAdorner(this);
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            if (layer != null)
            {
                layer.Add(this.selectionRectangle);
            }

            // Applies ShowTrays to the adorner now that it exists. Changes made before load
            // reached UpdateControl while the field was still null.
            this.UpdateControl();
            if (this.Holder != null)
            {
                // This flag is copied once at load. HandleSlotsChanged only raises change
                // notifications, so a Holder set later does not update it here.
                this.selectionRectangle.IsGasbenchTrayHolder = this.Holder.IsGasbenchTrayHolder;
            }
        }

        /// <summary>
        /// Updates the visibility of the vials.
        /// </summary>
        private void UpdateControl()
        {
            if (this.selectionRectangle != null)
            {
                // The adorner's visibility follows ShowTrays here, but the mouse handlers change
                // it again afterwards.
                this.selectionRectangle.Visibility = (this.ShowTrays) ? Visibility.Visible : Visibility.Hidden;
            }
        }

        #endregion

        #region Properties
       /// <summary>
       /// Holds the tray holder in the tray control.
       /// </summary>
        public static readonly DependencyProperty HolderProperty =
            DependencyProperty.Register("Holder", typeof(TrayHolder), typeof(TrayHolderControl), 
            new PropertyMetadata(new PropertyChangedCallback(HandleSlotsChanged)));


        /// <summary>
        /// Holds the property that indicates 
        /// if the control should show the vials.
        /// </summary>
        public static readonly DependencyProperty ShowTraysProperty =
            DependencyProperty.Register("ShowTrays", typeof(bool), typeof(TrayHolderControl),
            new PropertyMetadata(true, new PropertyChangedCallback(HandleShowTraysChanged)));


        /// <summary>
        /// Holds the property that indicates if 
        /// a selection action is taking place.
        /// </summary>
        private static readonly DependencyProperty SelectingProperty =
            DependencyProperty.Register("Selecting", typeof(bool), typeof(TrayHolderControl), new PropertyMetadata(false));

        /// <summary>
        /// Holds the property that indicates if 
        /// the tray types can be selected.
        /// </summary>
        private static readonly DependencyProperty AllowTrayTypeSelectionProperty =
            DependencyProperty.Register("AllowTrayTypeSelection", typeof(bool), typeof(TrayHolderControl), new PropertyMetadata(false));

        /// <summary>
        /// Holds the property that indicates if 
        /// the vials can be selected.
        /// </summary>
        private static readonly DependencyProperty AllowVialSelectionProperty =
            DependencyProperty.Register("AllowVialSelection", typeof(bool), typeof(TrayHolderControl), new PropertyMetadata(true));

        /// <summary>
        /// Holds the property that indicates if 
        /// multi-selection is allowed.
        /// </summary>
        public static readonly DependencyProperty MultiSelectionProperty =
            DependencyProperty.Register("MultiSelection", typeof(bool), typeof(TrayHolderControl), new PropertyMetadata(true));

        /// <summary>
        /// Holds if the control should use the vail history information.
        /// </summary>
        private static readonly DependencyProperty UseVialHistoryProperty =
            DependencyProperty.Register("UseVialHistory", typeof(bool), typeof(TrayHolderControl), new PropertyMetadata(false));

        /// <summary>
        /// Holds if the concecutive index of an sample should be shown in the tooltip
        /// </summary>
        public static readonly DependencyProperty ConcecutiveSampleIndexProperty =
            DependencyProperty.Register("ShowConcecutiveSampleIndex", typeof(bool), typeof(TrayHolderControl), new PropertyMetadata(false));


        /// <summary>
        /// Gets or sets the if the control blocks during selection operations.
        /// </summary>
        public bool Selecting
        {
            get { return (bool)this.GetValue(SelectingProperty); }
            set { this.SetValue(SelectingProperty, value); }
        }

        /// <summary>
        /// Gets or sets if the control allows multi-selection
        /// </summary>
        public bool MultiSelection
        {
            get { return (bool)this.GetValue(MultiSelectionProperty); }
            set { this.SetValue(MultiSelectionProperty, value); }
        }

        /// <summary>
        /// Gets or sets if the control shows the
        /// vial history information.
        /// </summary>
        public bool UseVialHistory
        {
            get { return (bool)this.GetValue(UseVialHistoryProperty); }
            set { this.SetValue(UseVialHistoryProperty, value); }
        }

        /// <summary>
        /// Gets or sets if the control shows the
        /// concecutive index of an sample
        /// </summary>
        public bool ShowConcecutiveSampleIndex
        {
            get { return (bool)this.GetValue(ConcecutiveSampleIndexProperty); }
            set { this.SetValue(ConcecutiveSampleIndexProperty, value); }
        }

        /// <summary>
        /// Gets the rack control items in the rack item control,
        /// without considering the direction of the elements.
        /// </summary>
        private IEnumerable<RackControl> RackControls
        {
            get
            {
                if (this.Holder != null)
                {
                    // Fetch rack controls
                    foreach (var i in this.Holder.Slots)
                    {
                        // Validate trays.
                        if (i.Tray != null)
                        {
                            // The inner loop walks every item for each slot that has a tray, so a
                            // rack control is yielded once per such slot. Containers that have not
                            // been generated give no RackControl and are skipped.
                            foreach (var c in this.rackItemsControl.Items)
                            {
                                var rc = VisualTreeWalker.FindFirstVisual<RackControl>(
                                    this.rackItemsControl.ItemContainerGenerator.ContainerFromItem(c));
                                if (rc != null)
                                {
                                    yield return rc;
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets if the control
        /// should display the trays.
        /// </summary>
        public bool ShowTrays
        {
            get { return (bool)this.GetValue(ShowTraysProperty); }
            set { this.SetValue(ShowTraysProperty, value); }
        }
        /// <summary>
        /// Gets or sets if the tray types can be
        /// selected in the tray holder.
        /// </summary>
        public bool AllowTrayTypeSelection
        {
            get { return (bool)this.GetValue(AllowTrayTypeSelectionProperty); }
            set { this.SetValue(AllowTrayTypeSelectionProperty, value); }
        }

        /// <summary>
        /// Gets or sets if the vials can be
        /// selected in the tray holder.
        /// </summary>
        public bool AllowVialSelection
        {
            get { return (bool)this.GetValue(AllowVialSelectionProperty); }
            set { this.SetValue(AllowVialSelectionProperty, value); }
        }

        /// <summary>
        /// Gets the slot names in the tray holder, numbered from one.
        /// </summary>
        public IEnumerable<string> SlotNames
        {
            get
            {
                if (this.Holder != null)
                {
                    // A Gasbench holder always shows one slot, whatever the holder's SlotCount.
                    // SlotCount below follows the same rule.
                    if (this.Holder.IsGasbenchTrayHolder)
                    {
                        yield return "1";
                    }
                    else
                    {
                        var slotCount = this.Holder.SlotCount;
                        for (int i = 0; i < slotCount; i++)
                        {
                            yield return (i + 1).ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the slot count in the tray holder.
        /// </summary>
        public int SlotCount
        {
            get
            {
                if (this.Holder != null)
                {
                    if (this.Holder.IsGasbenchTrayHolder)
                    {
                        return 1;
                    }
                    return this.Holder.SlotCount;
                }

                // Without a holder the count is 0, matching SlotNames, which then yields nothing.
                return 0;
            }
        }

        /// <summary>
        /// Holds the holder this control displays.
        /// </summary>
        public TrayHolder Holder
        {
            get { return (TrayHolder)this.GetValue(HolderProperty); }
            set { this.SetValue(HolderProperty, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the specific properties of the control.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The event parameters.</param>
        private static void HandleSlotsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sender = d as TrayHolderControl;
            if (sender != null)
            {
                // SlotNames and SlotCount are computed from Holder rather than stored, so bindings
                // learn of a change only through these notifications.
                sender.OnPropertyChanged("SlotNames");
                sender.OnPropertyChanged("SlotCount");
            }
        }

        /// <summary>
        /// Updates the show trays state in the adorner.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The event parameters.</param>
        private static void HandleShowTraysChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TrayHolderControl sender = d as TrayHolderControl;
            if (sender != null)
            {
                sender.UpdateControl();
            }
        }

        /// <summary>
        /// Handles the mouse down.
        /// </summary>
        /// <param name="sender">The event origin sender.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e == null || this.canvas == null)
            {
                return;
            }

            // Ignore capture
            if (this.canvas.IsMouseCaptured || !this.AllowVialSelection)
            {
                return;
            }

            this.Selecting = true;
            this.startDrag = e.GetPosition(this.canvas);
            // A right-button press turns this gesture into an unselect. The flag stays set until
            // the next accepted mouse down.
            this.unselect = e.RightButton == MouseButtonState.Pressed;
            // The mouse is captured only in multi-selection mode, so the area-drag branch in
            // HandleMouseMove runs only then. In single selection, moves made while the button is
            // held reach neither branch and leave the tooltip as it is.
            if (this.MultiSelection && !this.canvas.IsMouseCaptured)
            {
                this.canvas.CaptureMouse();
            }
        }

        /// <summary>
        /// Handles the mouse up.
        /// </summary>
        /// <param name="sender">The event origin sender.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e == null || this.canvas == null || this.selectionRectangle == null)
            {
                return;
            }

            // Capture is released before Selecting is cleared, so a later move sees neither a
            // capture nor a selection in progress.
            if (this.canvas.IsMouseCaptured)
            {
                this.canvas.ReleaseMouseCapture();
            }

            this.Selecting = false;
            var forceMultiselect = this.MultiSelection;
            Vector len = Point.Subtract(e.GetPosition(this.canvas), this.startDrag);
            // A movement shorter than 10 device-independent units counts as a click rather than a
            // drag. For example, a press at (5,5) and a release at (11,12) give a length of
            // √(36+49) ≈ 9.2, so they count as a click.
            if (len.Length < 10)
            {
                // Clear all selections if
                // the multi-selection is off.
                if (!forceMultiselect)
                {               
                    // Clear all selections.
                    foreach (var c in this.RackControls)
                    {
                        c.ClearSelection();
                    }
                    
                }

                // Perform a click selection.
                foreach (var c in this.RackControls)
                {
                    Point p = e.GetPosition(this.canvas);
                    p = this.canvas.TranslatePoint(p, c.RackSurface);
                    // The canvas point is translated into each rack's own surface coordinates, and
                    // the first rack that reports a hit ends the loop.
                    if (c.UpdateVial(p, false, this.unselect))
                    {
                        // Multi vial selection
                        if (forceMultiselect)
                        {
                            // In multi-selection the view model's SelectedPosition is left
                            // untouched.
                            break;
                        }

                        // Slect a vial, ignore multiple examples of this in the control.
                        var vial = c.GetVialAt(p);
                        // Only single selection reaches this point, and it writes the outcome to
                        // the view model: the vial's position if the click left it selected, or
                        // null if the click unselected it. Holder is not null here, because
                        // RackControls yields nothing without a holder.
                        if (vial.IsSelected)
                        {
                            // Update the selected item in the view model.
                            this.Holder.TraySourceViewModel.SelectedPosition = vial.Position;
                        }
                        else
                        {
                            // Update the selected item in the view model.
                            this.Holder.TraySourceViewModel.SelectedPosition = null;
                        }

                        break;
                    }
                }
            }
            else if (forceMultiselect)
            {
                // The release uses the rectangle last set by HandleMouseMove, translated into each
                // rack's coordinates. A drag without multi-selection changes nothing here.
                foreach (var c in this.RackControls)
                {
                    Point p = this.selectionRectangle.Rectangle.TopLeft;
                    p = this.canvas.TranslatePoint(p, c.RackSurface);
                    Point p2 = this.selectionRectangle.Rectangle.BottomRight;
                    p2 = this.canvas.TranslatePoint(p2, c.RackSurface);
                    Rect relRect = new Rect(p, p2);
                    c.UpdateVials(relRect, false, this.unselect);
                }
            }

            // Switching back to point mode makes the next hover draw a tooltip instead of the drag
            // area.
            this.selectionRectangle.Mode = Integration.Controls.SelectionMode.Point;
            this.selectionRectangle.InvalidateVisual();
        }

        /// <summary>
        /// Handles the mouse move.
        /// </summary>
        /// <param name="sender">The event origin sender.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (e == null || this.canvas == null || this.selectionRectangle == null)
            {
                return;
            }

            Point p1 = e.GetPosition(this.canvas);
            if (!this.ShowTrays)
            {
                return;
            }

            // Process mouse over vials.
            if (!this.canvas.IsMouseCaptured)
            {
                // Show mouse over.
                if (!this.Selecting)
                {
                    RackVialItem vial = null;
                    foreach (var c in this.RackControls)
                    {
                        Point p2 = this.canvas.TranslatePoint(p1, c.RackSurface);
                        vial = c.GetVialAt(p2);
                        if (vial != null)
                        {
                            break;
                        }
                    }

                    // A tooltip is shown only for vials that do not already show their number. The
                    // zero-size rectangle anchors the text at the cursor.
                    if (vial != null && !vial.IsNumberVisible)
                    {
                        // The rectangle is anchored at the cursor position in canvas coordinates.
                        this.selectionRectangle.Rectangle = new Rect(p1, new Size(0, 0));
                        StringBuilder sb = new StringBuilder();
                        sb.Append(vial.Position.DisplayName);
                        if (this.ShowConcecutiveSampleIndex)
                        {
                            sb.AppendFormat(" ({0})", vial.Position.ConcecutiveIndex);
                        }

                        this.selectionRectangle.Text = sb.ToString();
                        this.selectionRectangle.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        this.selectionRectangle.Visibility = System.Windows.Visibility.Hidden;
                    }

                    this.selectionRectangle.InvalidateVisual();
                    return;
                }
            }
            else if (this.Selecting)
            {
                // Draw the point of area selection.
                var x = (this.startDrag.X < p1.X) ? this.startDrag.X : p1.X;
                var y = (this.startDrag.Y < p1.Y) ? this.startDrag.Y : p1.Y;
                this.selectionRectangle.Mode = Integration.Controls.SelectionMode.Area;
                Rect relRect = new Rect(x, y, 0, 0);
                var p2 = e.GetPosition(this.canvas);
                relRect.Width = Math.Abs(p2.X - this.startDrag.X);
                relRect.Height = Math.Abs(p2.Y - this.startDrag.Y);
                this.selectionRectangle.Rectangle = relRect;

                // Vials are gathered from every rack, each hit-tested with the drag rectangle
                // translated into that rack's own coordinates.
                List<RackVialItem> vials = new List<RackVialItem>();

                // Collect the vials in the selected area.
                foreach (var c in this.RackControls)
                {
                    Point cp1 = relRect.TopLeft;
                    cp1 = this.canvas.TranslatePoint(cp1, c.RackSurface);
                    Point cp2 = relRect.BottomRight;
                    cp2 = this.canvas.TranslatePoint(cp2, c.RackSurface);
                    Rect crelRect = new Rect(cp1, cp2);
                    vials.AddRange(c.UpdateVials(crelRect, true, this.unselect));
                }

                if (vials.Any())
                {
                    // The label shows the range covered by the lowest and highest ConcecutiveIndex
                    // among the hit vials. The list can hold one vial more than once, which does
                    // not change the first or last entry.
                    var firstVialPs = vials.OrderBy(p => p.Position.ConcecutiveIndex).ElementAt(0);
                    var lastVialPs = vials.OrderBy(p => p.Position.ConcecutiveIndex).ElementAt(vials.Count() - 1);

                    StringBuilder sb = new StringBuilder();
                    sb.Append(firstVialPs.Position.DisplayName);
                    if (this.ShowConcecutiveSampleIndex)
                    {
                        sb.AppendFormat(" ({0})", firstVialPs.Position.ConcecutiveIndex);
                    }

                    // A single line is shown when the lowest and highest entries are the same
                    // vial.
                    if (!firstVialPs.Equals(lastVialPs))
                    {
                        sb.AppendLine();
                        sb.Append(lastVialPs.Position.DisplayName);
                        if (this.ShowConcecutiveSampleIndex)
                        {
                            sb.AppendFormat(" ({0})", lastVialPs.Position.ConcecutiveIndex);
                        }
                    }

                    this.selectionRectangle.Text = sb.ToString();
                    this.selectionRectangle.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.selectionRectangle.Visibility = System.Windows.Visibility.Hidden;
                }

                this.selectionRectangle.InvalidateVisual();
            }
        }
       
        /// <summary>
        /// Raises the event for the specific property.
        /// </summary>
        /// <param name="property">The property affected by the change.</param>
        protected void OnPropertyChanged(string property)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Event used to notify changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handles the mouse enter and leave.
        /// </summary>
        /// <param name="sender">The event origin sender.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleMouseEnterLeave(object sender, MouseEventArgs e)
        {
            if (e == null || this.canvas == null || this.selectionRectangle == null)
            {
                return;
            }

            if (this.ShowTrays)
            {
                // Enter and leave share this handler, so IsMouseOver tells the two apart. When
                // ShowTrays is off, the cursor and the adorner are left as they are.
                if (this.IsMouseOver && this.AllowVialSelection)
                {
                    this.Cursor = System.Windows.Input.Cursors.Cross;
                    this.selectionRectangle.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    this.selectionRectangle.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        #endregion
    }
}
