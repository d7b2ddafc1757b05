/*
 * Shows and edits a robot teach point on a WinForms screen, keeping a label, a titled label, a
 * picture box and a three-row numeric list in step with a ReferenceToolScreenModel.
 * HandlePropertyChanged switches on the changed property's name: the first TeachPoint change
 * builds the X, Y and Z rows, and later changes overwrite them in place. When a row enters edit
 * mode, HandlePositionEdited records the edited axis on the model and starts editing there. While
 * editing, each value change passes through HandlePositionChanged, which reads that axis, stores a
 * new teach point and moves the arm. Leaving edit mode ends editing, committed unless the edit was
 * cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// class ReferenceToolScreenView.
    /// </summary>
    public class ReferenceToolScreenView : ApplicationScreenViewBase
	{
		private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.ReferenceToolScreenView");

		#region Constructor and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceToolScreenView"/> class.
        /// </summary>
        public ReferenceToolScreenView()
		{
			// Must run first, because the font assignments below use controls that are created
			// here; they replace the designer's fonts, including the Tahoma caption font.
			InitializeComponent();
		    UseScreenControlNavigation = false;
		    this.infoTextLabel.Font = DefaultFontRegular;
		    this.parameterList.Font = DefaultFontRegular;
		    this.parameterList.CaptionFont = DefaultFontRegular;
		    this.titledLabel1.Font = SmallDefaultFontRegular;
		    // Makes the label draw its text with GDI+ (Graphics.DrawString) rather than GDI
		    // TextRenderer.
		    this.infoTextLabel.UseCompatibleTextRendering = true;			
		}

		#endregion

        #region Properties
        /// <summary>
        /// Gets the screen model of this view, cast to a ReferenceToolScreenModel.
        /// </summary>
        public ReferenceToolScreenModel ReferenceToolScreenModel { get { return ScreenModel as ReferenceToolScreenModel; } }

        #endregion

        #region Methods
        /// <summary>
        /// Event handler that is triggered when one of the watched properties of the ReferenceToolScreenModel has changed.
        /// If the TeachPicture, TeachingPoint or InfoText property has changed, the UI gets updated.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names are compared case-sensitively, and only the six names below cause any update;
            // other notifications are ignored.
            if (e.PropertyName.Equals("InfoText"))
            {
                infoTextLabel.Text = ReferenceToolScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                // The "TitleText" notification refreshes both the title and the description text
                // of the titled label.
                titledLabel1.Title = ReferenceToolScreenModel.Title;
                titledLabel1.Text = ReferenceToolScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals("TeachPoint"))
            {
                // An empty list means the rows have not been built yet. Once they exist,
                // UpdateTeachPointView relies on them being at indices 0, 1 and 2.
                if (parameterList.Count == 0)
                {
                    CreateTeachPointView();
                }
                else
                {
                    UpdateTeachPointView();
                }

            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                // Every row follows the model's edit permission. When rows exist, selection then
                // returns to the first (X) row.
                foreach (var item in parameterList.Items)
                {
                    item.IsReadOnly = !ReferenceToolScreenModel.CanBeEdited;
                }
                if (parameterList.Count > 0)
                {
                    parameterList.SelectedIndex = 0;
                }
            }
            else if (e.PropertyName.Equals("ParameterEdit"))
            {
                // A "ParameterEdit" notification only cancels an edit that is in progress on the
                // selected numeric row. If no row is selected or nothing is being edited, it does
                // nothing.
                NumericListViewItem item = parameterList.SelectedItem as NumericListViewItem;
                if (item != null)
                {
                    if (item.IsEditing)
                    {
                        item.CancelEdit();
                    }
                }
            }
            else if (e.PropertyName.Equals("TeachPicture"))
            {
                Image teachImage = ReferenceToolScreenModel.TeachingImage;
                // A null image leaves the picture box showing its previous image.
                if (teachImage != null)
                {
                    pictureBox1.Image = teachImage;
                }
            }
        }

	    /// <summary>
	    /// Builds the X, Y and Z rows in that order. Each row gets its limits in SI values from
	    /// robot axes 1, 2 and 3, and all three share one formatter and a step of 0.0001. Row order
	    /// is relied on by UpdateTeachPointView, and the first letter of each tag is relied on by
	    /// HandlePositionEdited.
	    /// </summary>
	    private void CreateTeachPointView()
	    {
            if (ReferenceToolScreenModel != null)
            {
                // Updates are suspended so that the three additions are redrawn once, at
                // ResumeUpdates.
                parameterList.SuspendUpdates();
                AbsolutePrecisionNumberFormatter formatter = new AbsolutePrecisionNumberFormatter();

                var xEntry = new NumericListViewItem
                                 {
                                     Formatter = formatter,
                                     SlowMode = true,
                                     DataObject = ReferenceToolScreenModel.TeachPointUnit,
                                     Caption = string.Format(System.Globalization.CultureInfo.InvariantCulture, TerminalResources.FieldName_Position, @"X"),
                                     Tag = "xPosition",
                                     MinValue = ReferenceToolScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Axis1).ValueSI,
                                     MaxValue = ReferenceToolScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Axis1).ValueSI,
                                     IncrementValue = 0.0001,
                                     Unit = ReferenceToolScreenModel.TeachPointUnit,
                                     Value = ReferenceToolScreenModel.TeachPoint.X
                                 };



                // Both handlers work through shared model state. EditModeChanged sets
                // InEditingPositionAxis, which ValueChanged then reads, so an edit must begin
                // before its value changes can be applied to the right axis.
                xEntry.EditModeChanged += HandlePositionEdited;
                xEntry.ValueChanged += HandlePositionChanged;
                xEntry.IsReadOnly = !ReferenceToolScreenModel.CanBeEdited;
                this.parameterList.AddItem(xEntry);

                var yEntry = new NumericListViewItem
                                 {
                                     Formatter = formatter,
                                     SlowMode = true,
                                     DataObject = ReferenceToolScreenModel.TeachPointUnit,
                                     Caption = string.Format(System.Globalization.CultureInfo.InvariantCulture, TerminalResources.FieldName_Position, @"Y"),
                                     Tag = "yPosition",
                                     MinValue = ReferenceToolScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Axis2).ValueSI,
                                     MaxValue = ReferenceToolScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Axis2).ValueSI,
                                     IncrementValue = 0.0001,
                                     Unit = ReferenceToolScreenModel.TeachPointUnit,
                                     Value = ReferenceToolScreenModel.TeachPoint.Y
                                 };

                yEntry.EditModeChanged += HandlePositionEdited;
                yEntry.ValueChanged += HandlePositionChanged;
                yEntry.IsReadOnly = !ReferenceToolScreenModel.CanBeEdited;
                this.parameterList.AddItem(yEntry);

                var zEntry = new NumericListViewItem
                {
                    Formatter = formatter,
                    SlowMode = true,
                    DataObject = ReferenceToolScreenModel.TeachPointUnit,
                    Caption = string.Format(System.Globalization.CultureInfo.InvariantCulture, TerminalResources.FieldName_Position, @"Z"),
                    Tag = "zPosition",
                    MinValue = ReferenceToolScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Axis3).ValueSI,
                    MaxValue = ReferenceToolScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Axis3).ValueSI,
                    IncrementValue = 0.0001,
                    Unit = ReferenceToolScreenModel.TeachPointUnit,
                    Value = ReferenceToolScreenModel.TeachPoint.Z
                };

                zEntry.EditModeChanged += HandlePositionEdited;
                zEntry.ValueChanged += HandlePositionChanged;
                zEntry.IsReadOnly = !ReferenceToolScreenModel.CanBeEdited;
                this.parameterList.AddItem(zEntry);

                // Starts with the X row selected, then resumes updates and redraws the list.
                parameterList.SelectedIndex = 0;
                parameterList.ResumeUpdates(true);
            }
	    }

        /// <summary>
        /// Updates current UI for the TeachPoint.
        /// </summary>
        private void UpdateTeachPointView()
        {
            if (ReferenceToolScreenModel != null)
            {
                // Takes a snapshot of the rows. This is only reached when the list is not empty,
                // and indexing assumes at least three rows.
                var items = parameterList.Items.ToArray();

                parameterList.SuspendUpdates();

                // A row that is not a NumericListViewItem is skipped. Each row's value and
                // read-only flag are refreshed from the model.
                var xEntry = items[0] as NumericListViewItem;
                if (xEntry != null)
                {
                    xEntry.Value = ReferenceToolScreenModel.TeachPoint.X;
                    xEntry.IsReadOnly = !ReferenceToolScreenModel.CanBeEdited;
                }

                var yEntry = items[1] as NumericListViewItem;
                if (yEntry != null)
                {
                    yEntry.Value = ReferenceToolScreenModel.TeachPoint.Y;
                    yEntry.IsReadOnly = !ReferenceToolScreenModel.CanBeEdited;
                }

                var zEntry = items[2] as NumericListViewItem;
                if (zEntry != null)
                {
                    zEntry.Value = ReferenceToolScreenModel.TeachPoint.Z;
                    zEntry.IsReadOnly = !ReferenceToolScreenModel.CanBeEdited;
                }

                parameterList.ResumeUpdates(true);
            }
        }
	    
        /// <summary>
        /// Handles value changes of a TeachPoint item while it is being edited and moves the robot arm to the new position.
        /// </summary>
        private void HandlePositionChanged(object sender, EventArgs e)
        {
            NumericListViewItem item = sender as NumericListViewItem;
            // Only value changes that happen while the row is in edit mode reach the model. A
            // value written while no edit is running, as from UpdateTeachPointView, does not move
            // the arm.
            if (item != null && item.IsEditing)
            {
                
                Vector teachPoint = this.ReferenceToolScreenModel.TeachPoint;
                Vector oldPos = teachPoint;
                
                // Replaces only the component for the axis being edited and keeps the other two
                // from the old point. Example: point (0.1, 0.2, 0.3), editing Axis2, new value
                // 0.25 gives (0.1, 0.25, 0.3). For any other axis value the point is left
                // unchanged, but it is still stored and the arm is still moved.
                switch (this.ReferenceToolScreenModel.InEditingPositionAxis)
                {
                    case RobotAxis.Axis1:
                        teachPoint = new Vector(item.Value, oldPos.Y, oldPos.Z, this.ReferenceToolScreenModel.TeachPointUnit.SIUnit);
                        break;
                    case RobotAxis.Axis2:
                        teachPoint = new Vector(oldPos.X, item.Value, oldPos.Z, this.ReferenceToolScreenModel.TeachPointUnit.SIUnit);
                        break;
                    case RobotAxis.Axis3:
                        teachPoint = new Vector(oldPos.X, oldPos.Y, item.Value, this.ReferenceToolScreenModel.TeachPointUnit.SIUnit);
                        break;
                }

                // The point is stored before MoveRobotArm is called, so the model holds the new
                // target when the move starts.
                this.ReferenceToolScreenModel.TeachPoint = teachPoint;
                this.ReferenceToolScreenModel.MoveRobotArm();
            }
        }

        /// <summary>
        /// Handles the event when one of the TeachPoint values X, Y or Z is edited by the user.
        /// </summary>
	    private void HandlePositionEdited(object sender, EditModeEventArgs e)
        {
            NumericListViewItem nlvItem = sender as NumericListViewItem;
            if (nlvItem != null)
            {
                // IsInEditMode mirrors the row's state both when editing starts and when it stops.
                this.ReferenceToolScreenModel.IsInEditMode = nlvItem.IsEditing;
                if (nlvItem.IsEditing)
                {
                    string tagText = nlvItem.Tag.ToString();
                    // The first character of the tag selects the axis, so "yPosition" maps to
                    // Axis2. An empty or unmatched tag leaves InEditingPositionAxis at its earlier
                    // value, and StartEditingPosition is still called.
                    switch (tagText.Length > 0 ? tagText[0] : ' ')
                    {
                        case 'x':
                            this.ReferenceToolScreenModel.InEditingPositionAxis = RobotAxis.Axis1;
                            break;
                        case 'y':
                            this.ReferenceToolScreenModel.InEditingPositionAxis = RobotAxis.Axis2;
                            break;
                        case 'z':
                            this.ReferenceToolScreenModel.InEditingPositionAxis = RobotAxis.Axis3;
                            break;
                    }
                    this.ReferenceToolScreenModel.StartEditingPosition();
                }
                else
                {
                    // Only a CancelEdit reason ends editing with false. Every other reason ends it
                    // with true.
                    if (e.Reason == EditModeChangeReason.CancelEdit)

                        this.ReferenceToolScreenModel.EndEditingPosition(false);
                    else
                    {
                        this.ReferenceToolScreenModel.EndEditingPosition(true);
                    }
                }
            }
            
        }
		#endregion

		#region Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class, so only the base disposal runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// InitializeComponent.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParkstationTeachScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.parameterList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.titledLabel1 = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
            this.infoTextLabel.Name = "infoTextLabel";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            // 
            // parameterList
            // 
            this.parameterList.BackColor = System.Drawing.SystemColors.Window;
            this.parameterList.CaptionFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.parameterList.DrawGrid = true;
            resources.ApplyResources(this.parameterList, "parameterList");
            this.parameterList.ItemHeight = 24;
            this.parameterList.Name = "parameterList";
            this.parameterList.SelectedColor = System.Drawing.Color.LightBlue;
            this.parameterList.SelectedIndex = -1;
            this.parameterList.ShowBottomSeparator = false;
            this.parameterList.ShowTopSeparator = true;
            this.parameterList.TextMargin = 5;
            // 
            // titledLabel1
            // 
            this.titledLabel1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.titledLabel1, "titledLabel1");
            this.titledLabel1.DrawLine = true;
            this.titledLabel1.Name = "titledLabel1";
            this.titledLabel1.TabStop = false;
            this.titledLabel1.TextMargin = 3;
            this.titledLabel1.Title = "";
            // 
            // ReferenceToolScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.titledLabel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.infoTextLabel);
            this.Controls.Add(this.parameterList);
            this.Name = "ParkstationTeachScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
	    }

	    private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label infoTextLabel;
		/// <summary>
		/// Once built, holds the X, Y and Z teach-point rows at indices 0, 1 and 2.
		/// </summary>
		private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView parameterList;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel titledLabel1;

        #endregion
    }
}
