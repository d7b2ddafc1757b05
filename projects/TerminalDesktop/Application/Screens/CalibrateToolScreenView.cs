/*
 * Shows the tool calibration screen for a tool calibration model and passes the user's X/Y/Z edits
 * back to it. Model property-change notifications, matched by name, refresh the labels, the
 * picture and a three-row list holding the teach point coordinates. The rows are created on the
 * first teach point notification and updated in place afterwards, by position in the order X, Y,
 * Z. When a row enters edit mode, the first letter of its Tag tells the model which axis is being
 * edited. Value changes during editing rebuild the teach point with that one axis replaced and
 * move the robot arm. Leaving edit mode commits the edit or, if it was cancelled, discards it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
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
    /// Windows Forms view whose data comes from a CalibrateToolScreenModel set as its screen model.
    /// </summary>
    public class CalibrateToolScreenView : ApplicationScreenViewBase
    {
        #region Constructors and Destructor

        /// <summary>
        /// Fonts are applied after InitializeComponent, so they replace the designer's settings,
        /// including the parameter list's caption font. Screen control navigation is turned off for
        /// this view.
        /// </summary>
        public CalibrateToolScreenView()
        {
            this.InitializeComponent();
            this.UseScreenControlNavigation = false;
            this.infoTextLabel.Font = this.DefaultFontRegular;
            this.parameterList.Font = this.DefaultFontRegular;
            this.parameterList.CaptionFont = this.DefaultFontRegular;
            this.titledLabel1.Font = this.SmallDefaultFontRegular;
            this.infoTextLabel.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Standard component disposal. The designer container is disposed only when disposing is
        /// true and it exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Constructors and Destructor

        #region Properties

        /// <summary>
        /// Null when no screen model is set or it is of another type. The two teach point view
        /// builders check for this.
        /// </summary>
        public CalibrateToolScreenModel CalibrateToolScreenModel
        {
            get
            {
                return this.ScreenModel as CalibrateToolScreenModel;
            }
        }

        #endregion Properties

        #region Event Handlers

        /// <summary>
        /// Reacts only to the property names listed here, compared as exact strings, so a renamed
        /// model property stops updating the view. Any other name is ignored.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "InfoText":
                    {
                        this.infoTextLabel.Text = this.CalibrateToolScreenModel.InfoText;
                        break;
                    }
                // All three column captions are refreshed together on a single "ColumnHeader"
                // notification.
                case "ColumnHeader":
                    {
                        this.columnHeaderLabels1.ColumnHeaderLeft = this.CalibrateToolScreenModel.ColumnHeaderPosition;
                        this.columnHeaderLabels1.ColumnHeaderMiddle = this.CalibrateToolScreenModel.ColumnHeaderActualTeachPoint;
                        this.columnHeaderLabels1.ColumnHeaderRight = this.CalibrateToolScreenModel.ColumnHeaderNeedleGuide;
                        break;
                    }
                case "TitleText":
                    {
                        this.titledLabel1.Title = this.CalibrateToolScreenModel.Title;
                        this.titledLabel1.Text = this.CalibrateToolScreenModel.TitleDescription;
                        break;
                    }
                // Either property rebuilds the rows from both points. With an empty list the three
                // rows are created, and once they exist their values are overwritten.
                case "TeachPoint":
                case "ActualTeachPoint":
                    {
                        if (this.parameterList.Count == 0)
                        {
                            this.CreateTeachPointView();
                        }
                        else
                        {
                            this.UpdateTeachPointView();
                        }
                        break;
                    }
                // Every row's read-only flag follows the model's CanBeEdited, and selection is
                // reset to the first row when rows exist.
                case "CanBeEdited":
                    {
                        foreach (var item in this.parameterList.Items)
                        {
                            item.IsReadOnly = (this.CalibrateToolScreenModel.CanBeEdited == false);
                        }
                        if (this.parameterList.Count > 0)
                        {
                            this.parameterList.SelectedIndex = 0;
                        }
                        break;
                    }
                // Cancels an edit in progress on the selected row, if that row is numeric and
                // editing. Otherwise nothing happens.
                case "ParameterEdit":
                    {
                        NumericListViewItem editita = this.parameterList.SelectedItem as NumericListViewItem;
                        if ((editita != null) && editita.IsEditing)
                        {
                            editita.CancelEdit();
                        }
                        break;
                    }
                // A null image leaves the current picture in place instead of clearing it.
                case "TeachPicture":
                    {
                        Image newImage = this.CalibrateToolScreenModel.TeachingImage;
                        if (newImage != null)
                        {
                            this.pictureBox1.Image = newImage;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds the X, Y and Z rows in that order while list updates are suspended.
        /// UpdateTeachPointView reads them back by index 0 to 2, and HandlePositionEdited reads the
        /// first letter of each Tag. One formatter instance is shared by all three rows.
        /// </summary>
        private void CreateTeachPointView()
        {
            if (this.CalibrateToolScreenModel != null)
            {
                this.parameterList.SuspendUpdates();

                AbsolutePrecisionNumberFormatter formatter = new AbsolutePrecisionNumberFormatter();

                TeachPointListViewItem xPos = new TeachPointListViewItem();
                xPos.Formatter = formatter;
                xPos.SlowMode = true;
                xPos.DataObject = this.CalibrateToolScreenModel.TeachPointUnit;
                xPos.Caption = "X";
                xPos.Tag = "xPosition";
                // The editable range is the robot's lower and upper limit for that axis, taken as
                // SI values.
                xPos.MinValue = this.CalibrateToolScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.X).ValueSI;
                xPos.MaxValue = this.CalibrateToolScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.X).ValueSI;
                // Each step changes the value by 0.0001 in the row's value units.
                xPos.IncrementValue = 1.0 / 10000.0;
                xPos.Unit = this.CalibrateToolScreenModel.TeachPointUnit;
                // Value shows the model's TeachPoint coordinate, and SavedValue shows the matching
                // ActualTeachPoint coordinate.
                xPos.Value = this.CalibrateToolScreenModel.TeachPoint.X;
                // Edit-mode changes report the axis and start or end editing. Value changes move
                // the robot while editing.
                xPos.EditModeChanged += this.HandlePositionEdited;
                xPos.ValueChanged += this.HandlePositionChanged;

                xPos.IsReadOnly = (this.CalibrateToolScreenModel.CanBeEdited == false);
                xPos.SavedValue = this.CalibrateToolScreenModel.ActualTeachPoint.X;
                this.parameterList.AddItem(xPos);

                TeachPointListViewItem yPos = new TeachPointListViewItem();
                yPos.Formatter = formatter;
                yPos.SlowMode = true;
                yPos.DataObject = this.CalibrateToolScreenModel.TeachPointUnit;
                yPos.Caption = "Y";
                yPos.Tag = "yPosition";
                yPos.MinValue = this.CalibrateToolScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Y).ValueSI;
                yPos.MaxValue = this.CalibrateToolScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Y).ValueSI;
                yPos.IncrementValue = 1.0 / 10000.0;
                yPos.Unit = this.CalibrateToolScreenModel.TeachPointUnit;
                yPos.Value = this.CalibrateToolScreenModel.TeachPoint.Y;
                yPos.EditModeChanged += this.HandlePositionEdited;
                yPos.ValueChanged += this.HandlePositionChanged;

                yPos.IsReadOnly = (this.CalibrateToolScreenModel.CanBeEdited == false);
                yPos.SavedValue = this.CalibrateToolScreenModel.ActualTeachPoint.Y;
                this.parameterList.AddItem(yPos);

                TeachPointListViewItem zPos = new TeachPointListViewItem();
                zPos.Formatter = formatter;
                zPos.SlowMode = true;
                zPos.DataObject = this.CalibrateToolScreenModel.TeachPointUnit;
                zPos.Caption = "Z";
                zPos.Tag = "zPosition";
                zPos.MinValue = this.CalibrateToolScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Z).ValueSI;
                zPos.MaxValue = this.CalibrateToolScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Z).ValueSI;
                zPos.IncrementValue = 1.0 / 10000.0;
                zPos.Unit = this.CalibrateToolScreenModel.TeachPointUnit;
                zPos.Value = this.CalibrateToolScreenModel.TeachPoint.Z;
                zPos.EditModeChanged += this.HandlePositionEdited;
                zPos.ValueChanged += this.HandlePositionChanged;

                zPos.IsReadOnly = (this.CalibrateToolScreenModel.CanBeEdited == false);
                zPos.SavedValue = this.CalibrateToolScreenModel.ActualTeachPoint.Z;
                this.parameterList.AddItem(zPos);


                // The first row is selected before updates resume, so the list is redrawn once
                // with all three rows and the selection in place.
                this.parameterList.SelectedIndex = 0;
                this.parameterList.ResumeUpdates(true);
            }
        }

        /// <summary>
        /// Refreshes the rows built by CreateTeachPointView, by position: index 0 is X, 1 is Y and
        /// 2 is Z. Any row that is not a TeachPointListViewItem is skipped.
        /// </summary>
        private void UpdateTeachPointView()
        {
            if (this.CalibrateToolScreenModel != null)
            {
                // The items are copied to an array before updates are suspended, and the rows are
                // then read from that array by index.
                FormattedListViewItem[] items = this.parameterList.Items.ToArray();

                this.parameterList.SuspendUpdates();

                TeachPointListViewItem xPos = items[0] as TeachPointListViewItem;
                if (xPos != null)
                {
                    xPos.Value = this.CalibrateToolScreenModel.TeachPoint.X;
                    xPos.SavedValue = this.CalibrateToolScreenModel.ActualTeachPoint.X;
                    xPos.IsReadOnly = (this.CalibrateToolScreenModel.CanBeEdited == false);
                }

                TeachPointListViewItem yPos = items[1] as TeachPointListViewItem;
                if (yPos != null)
                {
                    yPos.Value = this.CalibrateToolScreenModel.TeachPoint.Y;
                    yPos.SavedValue = this.CalibrateToolScreenModel.ActualTeachPoint.Y;
                    yPos.IsReadOnly = (this.CalibrateToolScreenModel.CanBeEdited == false);
                }

                TeachPointListViewItem zPos = items[2] as TeachPointListViewItem;
                if (zPos != null)
                {
                    zPos.Value = this.CalibrateToolScreenModel.TeachPoint.Z;
                    zPos.SavedValue = this.CalibrateToolScreenModel.ActualTeachPoint.Z;
                    zPos.IsReadOnly = (this.CalibrateToolScreenModel.CanBeEdited == false);
                }

                this.parameterList.ResumeUpdates(true);
            }
        }

        /// <summary>
        /// Acts only while the sending row is in edit mode. The axis comes from the model's
        /// InEditingPositionAxis, which HandlePositionEdited sets, not from the sender. For
        /// example, editing Y with a teach point of (0.1, 0.2, 0.3) and a new value of 0.25 gives
        /// (0.1, 0.25, 0.3). If the axis matches none of the cases, the teach point is reassigned
        /// unchanged and the arm is still moved.
        /// </summary>
        private void HandlePositionChanged(object sender, EventArgs e)
        {
            NumericListViewItem updatedPosition = sender as NumericListViewItem;
            if ((updatedPosition != null) && updatedPosition.IsEditing)
            {
                Vector teachPoint = this.CalibrateToolScreenModel.TeachPoint;
                Vector oldTeachPoint = teachPoint;
                switch (this.CalibrateToolScreenModel.InEditingPositionAxis)
                {
                    case RobotAxis.X:
                        // The new vector is built in the teach point unit's SI unit, matching the
                        // SI-based row limits.
                        teachPoint = new Vector(
                            updatedPosition.Value,
                            oldTeachPoint.Y,
                            oldTeachPoint.Z,
                            this.CalibrateToolScreenModel.TeachPointUnit.SIUnit);
                        break;
                    case RobotAxis.Y:
                        teachPoint = new Vector(
                            oldTeachPoint.X,
                            updatedPosition.Value,
                            oldTeachPoint.Z,
                            this.CalibrateToolScreenModel.TeachPointUnit.SIUnit);
                        break;
                    case RobotAxis.Z:
                        teachPoint = new Vector(
                            oldTeachPoint.X,
                            oldTeachPoint.Y,
                            updatedPosition.Value,
                            this.CalibrateToolScreenModel.TeachPointUnit.SIUnit);
                        break;
                }

                // The model receives the new teach point before MoveRobotArm is called.
                this.CalibrateToolScreenModel.TeachPoint = teachPoint;
                this.CalibrateToolScreenModel.MoveRobotArm();
            }
        }

        /// <summary>
        /// Keeps the model's edit mode in step with the row's. Entering edit mode selects the axis
        /// from the Tag's first character and then starts editing. Leaving it ends editing,
        /// committing unless the row reports a cancelled edit.
        /// </summary>
        private void HandlePositionEdited(object sender, EditModeEventArgs e)
        {
            NumericListViewItem updatedPosition = sender as NumericListViewItem;
            if (updatedPosition != null)
            {
                this.CalibrateToolScreenModel.IsInEditMode = updatedPosition.IsEditing;
                if (updatedPosition.IsEditing)
                {
                    // With the Tag "yPosition", the character is 'y' and the axis becomes Y. An
                    // empty Tag gives a space, which matches no case and leaves the previously
                    // selected axis in place.
                    switch ((updatedPosition.Tag.ToString().Length > 0) ? updatedPosition.Tag.ToString()[0] : ' ')
                    {
                        case 'x':
                            this.CalibrateToolScreenModel.InEditingPositionAxis = RobotAxis.X;
                            break;
                        case 'y':
                            this.CalibrateToolScreenModel.InEditingPositionAxis = RobotAxis.Y;
                            break;
                        case 'z':
                            this.CalibrateToolScreenModel.InEditingPositionAxis = RobotAxis.Z;
                            break;
                    }
                    this.CalibrateToolScreenModel.StartEditingPosition();
                }
                else
                {
                    // Only CancelEdit passes false to EndEditingPosition. Every other way of
                    // leaving edit mode passes true.
                    if (e.Reason == EditModeChangeReason.CancelEdit)
                    {
                        this.CalibrateToolScreenModel.EndEditingPosition(false);
                    }
                    else
                    {
                        this.CalibrateToolScreenModel.EndEditingPosition(true);
                    }
                }
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the five child controls and applies their layout from the view's resources. The
        /// constructor later replaces the fonts set here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CalibrateToolScreenView));
            this.infoTextLabel = new Label();
            this.pictureBox1 = new PictureBox();
            this.parameterList = new FormattedListView();
            this.titledLabel1 = new TitledLabel();
            this.columnHeaderLabels1 = new ColumnHeaderLabels();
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
            this.parameterList.BackColor = SystemColors.Window;
            this.parameterList.CaptionFont = new Font("Tahoma", 10F, FontStyle.Regular);
            this.parameterList.DrawGrid = true;
            resources.ApplyResources(this.parameterList, "parameterList");
            this.parameterList.ItemHeight = 24;
            this.parameterList.Name = "parameterList";
            this.parameterList.SelectedColor = Color.LightBlue;
            this.parameterList.SelectedIndex = -1;
            this.parameterList.ShowBottomSeparator = false;
            this.parameterList.ShowTopSeparator = true;
            this.parameterList.TextMargin = 5;
            // 
            // titledLabel1
            // 
            this.titledLabel1.BackColor = SystemColors.Window;
            resources.ApplyResources(this.titledLabel1, "titledLabel1");
            this.titledLabel1.DrawLine = true;
            this.titledLabel1.Name = "titledLabel1";
            this.titledLabel1.TabStop = false;
            this.titledLabel1.TextMargin = 3;
            this.titledLabel1.Title = "";
            // 
            // columnHeaderLabels1
            // 
            resources.ApplyResources(this.columnHeaderLabels1, "columnHeaderLabels1");
            this.columnHeaderLabels1.Name = "columnHeaderLabels1";
            // 
            // CalibrateToolScreenView
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.columnHeaderLabels1);
            this.Controls.Add(this.titledLabel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.infoTextLabel);
            this.Controls.Add(this.parameterList);
            this.Name = "CalibrateToolScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion

        #region Members

        /// <summary>
        /// Class-wide NLog logger named after this view's full type name.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(CalibrateToolScreenView).FullName);

        /// <summary>
        /// Designer component container, disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private Label infoTextLabel;
        /// <summary>
        /// Holds the X, Y and Z rows, always in that order once they are created.
        /// </summary>
        private FormattedListView parameterList;
        private PictureBox pictureBox1;
        private TitledLabel titledLabel1;
        private ColumnHeaderLabels columnHeaderLabels1;

        #endregion
    }
}
