/*
 * Shows and edits a three-axis teach point for a robot arm, reacting to property-change
 * notifications from its screen model. HandlePropertyChanged routes each notification by property
 * name to the info label, the title, the column headers, the picture, the read-only flags or the
 * teach point rows. The rows are built once by CreateTeachPointView on the first teach point
 * notification and afterwards only refreshed in place by UpdateTeachPointView, which relies on
 * them staying in X, Y, Z order. When a row enters edit mode, HandlePositionEdited records the
 * axis in the model and starts editing. Each value change then goes through HandlePositionChanged,
 * which rebuilds the vector for that axis and asks the model to move the arm, and ending the edit
 * tells the model whether to keep or discard the change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.CustomControls;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// View of screen to teach module setting positions.
    /// </summary>
    public class ModuleTeachScreenView : ApplicationScreenViewBase
    {
        /// <summary>
        /// Component.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Label for info text.
        /// </summary>
        private System.Windows.Forms.Label infoTextLabel;

        /// <summary>
        /// List of coordinate positions.
        /// </summary>
        private FormattedListView parameterList;

        /// <summary>
        /// Shows the model's TeachingImage and is set only when the model reports a non-null
        /// picture.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        
        /// <summary>
        /// Shows the model's Title as its title and TitleDescription as its text.
        /// </summary>
        private Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel titledLabel1;

        /// <summary>
        /// Shows the three column header texts above the teach point rows.
        /// </summary>
        private ColumnHeaderLabels columnHeaderLabels1;

         /// <summary>
        /// Create new instance of <see cref="ModuleTeachScreenView"/>.
        /// </summary>
        public ModuleTeachScreenView()
        {
            // Initializes all controls defined using designer.
            this.InitializeComponent();

            // Disable the standard screen control bar navigation component, use center 'OK' button instead.
            this.UseScreenControlNavigation = false;

            // Use same font for all controls.
            this.infoTextLabel.Font = DefaultFontRegular;
            // Row captions ("X", "Y", "Z") and values use the same regular font as the info text,
            // while the two header controls below use the smaller variant.
            this.parameterList.CaptionFont = DefaultFontRegular;
            this.parameterList.Font = DefaultFontRegular;
            this.titledLabel1.Font = SmallDefaultFontRegular;
            this.columnHeaderLabels1.Font = SmallDefaultFontRegular;

            // Draws the info text with GDI+ text rendering rather than GDI.
            this.infoTextLabel.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Get model controlling this view as <see cref="ModuleTeachScreenModel"/>.
        /// </summary>
        /// <value>
        /// The teach module screen model.
        /// </value>
        public ModuleTeachScreenModel TeachModuleScreenModel
        {
            get
            {
                // The as cast yields null when the screen model is of another type, which is why
                // the row building and refreshing methods check for null before using it.
                return this.ScreenModel as ModuleTeachScreenModel;
            }
        }

        /// <summary>
        /// Set text in text objects.
        /// </summary> 
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each branch handles one property name from the model; names that match none are
            // ignored.
            if (e.PropertyName.Equals("InfoText"))
            {
                this.infoTextLabel.Text = this.TeachModuleScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                // The "TitleText" notification updates title and description together.
                this.titledLabel1.Title = this.TeachModuleScreenModel.Title;
                this.titledLabel1.Text = this.TeachModuleScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals("ColumnHeader"))
            {
                this.columnHeaderLabels1.ColumnHeaderLeft = this.TeachModuleScreenModel.ColumnHeaderPosition;
                this.columnHeaderLabels1.ColumnHeaderMiddle =
                    this.TeachModuleScreenModel.ColumnHeaderActualTeachPoint;
                this.columnHeaderLabels1.ColumnHeaderRight = this.TeachModuleScreenModel.ColumnHeaderNeedleGuide;
            }
            else if (e.PropertyName.Equals("TeachPoint") || e.PropertyName.Equals("ActualTeachPoint"))
            {
                // The first teach point notification finds an empty list and builds the rows;
                // later ones reuse the existing rows, which keep the handlers attached when they
                // were built.
                if (this.parameterList.Count == 0)
                {
                    this.CreateTeachPointView();
                }
                else
                {
                    this.UpdateTeachPointView();
                }
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                // Copies the items to an array before changing the read-only flag on each.
                FormattedListViewItem[] items = this.parameterList.Items.ToArray();
                foreach (FormattedListViewItem item in items)
                {
                    // Takes the first character of the tag to identify the axis, e.g. "zPosition"
                    // gives 'z'; an empty tag gives a space that matches no axis.
                    char tag = item.Tag.ToString().Length > 0 ? item.Tag.ToString()[0] : ' ';
                    bool isReadOnly = this.TeachModuleScreenModel.CanBeEdited == false;
                    if (tag == 'z')
                    {
                        // The Z row also stays read-only while the needle guide is retracted, even
                        // when editing is otherwise allowed.
                        isReadOnly |= this.TeachModuleScreenModel.NeedleGuideRetracted;
                    }
                    item.IsReadOnly = isReadOnly;
                }
                if (this.parameterList.Count > 0)
                {
                    // After the read-only flags change, selection goes back to the first (X) row.
                    this.parameterList.SelectedIndex = 0;
                }
            }
            else if (e.PropertyName.Equals("ParameterEdit"))
            {
                TeachPointListViewItem currentItem = this.parameterList.SelectedItem as TeachPointListViewItem;
                // Cancels only an edit running on the selected row; with no selection or no active
                // edit nothing happens.
                if (currentItem != null && currentItem.IsEditing)
                {
                    currentItem.CancelEdit();
                }
            }
            else if (e.PropertyName.Equals("TeachPicture"))
            {
                Image image = this.TeachModuleScreenModel.TeachingImage;
                // A null image leaves the previous picture in place.
                if (image != null)
                {
                    this.pictureBox1.Image = image;
                }
            }
        }

        /// <summary>
        /// Create a view for the TeachPoint properties.
        /// </summary>
        private void CreateTeachPointView()
        {
            if (this.TeachModuleScreenModel != null)
            {
                // Row creation is bracketed by SuspendUpdates and ResumeUpdates(true) so the three
                // rows are added as one batch.
                this.parameterList.SuspendUpdates();
                // One formatter instance is shared by all three rows.
                AbsolutePrecisionNumberFormatter formatter = new AbsolutePrecisionNumberFormatter();
                TeachPointListViewItem newItem = new TeachPointListViewItem();
                newItem.Formatter = formatter;
                newItem.SlowMode = true;
                newItem.DataObject = this.TeachModuleScreenModel.TeachPointUnit;
                newItem.Caption = "X";
                // The tag's first letter is what HandlePositionEdited and the CanBeEdited branch
                // use to tell the axis, so it has to start with 'x', 'y' or 'z'.
                newItem.Tag = "xPosition";
                // Row limits come from the robot arm's lower and upper axis limits as SI values,
                // the value from TeachPoint and the saved value from ActualTeachPoint, each for
                // the same axis.
                newItem.MinValue = this.TeachModuleScreenModel.RobotArmModel.GetLowerAxisLimit(Base.RobotAxis.X).ValueSI;
                newItem.MaxValue = this.TeachModuleScreenModel.RobotArmModel.GetUpperAxisLimit(Base.RobotAxis.X).ValueSI;
                newItem.IncrementValue = 0.0001;
                newItem.Unit = this.TeachModuleScreenModel.TeachPointUnit;
                newItem.Value = this.TeachModuleScreenModel.TeachPoint.X;
                // Both handlers are attached only here; UpdateTeachPointView reuses the rows and
                // does not attach them again.
                newItem.EditModeChanged += new EventHandler<EditModeEventArgs>(this.HandlePositionEdited);
                newItem.ValueChanged += new EventHandler(this.HandlePositionChanged);
                newItem.IsReadOnly = this.TeachModuleScreenModel.CanBeEdited == false;
                newItem.SavedValue = this.TeachModuleScreenModel.ActualTeachPoint.X;
                this.parameterList.AddItem(newItem);

                // The Y row repeats the X row's setup with the Y axis limits and coordinates.
                newItem = new TeachPointListViewItem();
                newItem.Formatter = formatter;
                newItem.SlowMode = true;
                newItem.DataObject = this.TeachModuleScreenModel.TeachPointUnit;
                newItem.Caption = "Y";
                newItem.Tag = "yPosition";
                newItem.MinValue = this.TeachModuleScreenModel.RobotArmModel.GetLowerAxisLimit(Base.RobotAxis.Y).ValueSI;
                newItem.MaxValue = this.TeachModuleScreenModel.RobotArmModel.GetUpperAxisLimit(Base.RobotAxis.Y).ValueSI;
                newItem.IncrementValue = 0.0001;
                newItem.Unit = this.TeachModuleScreenModel.TeachPointUnit;
                newItem.Value = this.TeachModuleScreenModel.TeachPoint.Y;
                newItem.EditModeChanged += new EventHandler<EditModeEventArgs>(this.HandlePositionEdited);
                newItem.ValueChanged += new EventHandler(this.HandlePositionChanged);
                newItem.IsReadOnly = this.TeachModuleScreenModel.CanBeEdited == false;
                newItem.SavedValue = this.TeachModuleScreenModel.ActualTeachPoint.Y;
                this.parameterList.AddItem(newItem);

                // The Z row differs from X and Y only in its read-only rule, which also honours
                // NeedleGuideRetracted.
                newItem = new TeachPointListViewItem();
                newItem.Formatter = formatter;
                newItem.SlowMode = true;
                newItem.DataObject = this.TeachModuleScreenModel.TeachPointUnit;
                newItem.Caption = "Z";
                newItem.Tag = "zPosition";
                newItem.MinValue = this.TeachModuleScreenModel.RobotArmModel.GetLowerAxisLimit(Base.RobotAxis.Z).ValueSI;
                newItem.MaxValue = this.TeachModuleScreenModel.RobotArmModel.GetUpperAxisLimit(Base.RobotAxis.Z).ValueSI;
                newItem.IncrementValue = 0.0001;
                newItem.Unit = this.TeachModuleScreenModel.TeachPointUnit;
                newItem.Value = this.TeachModuleScreenModel.TeachPoint.Z;
                newItem.EditModeChanged += new EventHandler<EditModeEventArgs>(this.HandlePositionEdited);
                newItem.ValueChanged += new EventHandler(this.HandlePositionChanged);
                newItem.IsReadOnly = this.TeachModuleScreenModel.CanBeEdited == false || this.TeachModuleScreenModel.NeedleGuideRetracted;
                newItem.SavedValue = this.TeachModuleScreenModel.ActualTeachPoint.Z;
                this.parameterList.AddItem(newItem);

                // The list starts with the X row selected.
                this.parameterList.SelectedIndex = 0;
                this.parameterList.ResumeUpdates(true);
            }
        }

        /// <summary>
        /// Update the view of the TeachPoint properties.
        /// </summary>
        private void UpdateTeachPointView()
        {
            if (this.TeachModuleScreenModel != null)
            {
                // Rows are addressed by position: index 0 is X, 1 is Y and 2 is Z, matching the
                // order in which CreateTeachPointView added them.
                FormattedListViewItem[] items = this.parameterList.Items.ToArray();
                this.parameterList.SuspendUpdates();
                // An item that is not a TeachPointListViewItem is skipped.
                TeachPointListViewItem item = items[0] as TeachPointListViewItem;
                if (item != null)
                {
                    item.Value = this.TeachModuleScreenModel.TeachPoint.X;
                    item.SavedValue = this.TeachModuleScreenModel.ActualTeachPoint.X;
                    // Read-only flags are recomputed here as well, with the same needle guide rule
                    // for Z as on creation.
                    item.IsReadOnly = this.TeachModuleScreenModel.CanBeEdited == false;
                }

                item = items[1] as TeachPointListViewItem;
                if (item != null)
                {
                    item.Value = this.TeachModuleScreenModel.TeachPoint.Y;
                    item.SavedValue = this.TeachModuleScreenModel.ActualTeachPoint.Y;
                    item.IsReadOnly = this.TeachModuleScreenModel.CanBeEdited == false;
                }

                item = items[2] as TeachPointListViewItem;
                if (item != null)
                {
                    item.Value = this.TeachModuleScreenModel.TeachPoint.Z;
                    item.SavedValue = this.TeachModuleScreenModel.ActualTeachPoint.Z;
                    item.IsReadOnly = this.TeachModuleScreenModel.CanBeEdited == false || this.TeachModuleScreenModel.NeedleGuideRetracted;
                }
                this.parameterList.ResumeUpdates(true);
            }
        }

        /// <summary>
        /// TeachPoint has been edited.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Not used.</param>
        private void HandlePositionChanged(object sender, EventArgs e)
        {
            // Only changes made while the row is in an active edit reach the model; changes while
            // it is not editing are ignored.
            TeachPointListViewItem currentItem = sender as TeachPointListViewItem;
            if (currentItem != null && currentItem.IsEditing)
            {
                Vector vector = this.TeachModuleScreenModel.TeachPoint;
                // The axis comes from InEditingPositionAxis, set by HandlePositionEdited when the
                // edit started, not from the sender's tag, and the other two coordinates are
                // copied from the current TeachPoint. For example TeachPoint (0.10, 0.20, 0.30)
                // with axis Y and row value 0.25 gives (0.10, 0.25, 0.30). If the axis is none of
                // X, Y or Z, the vector stays unchanged but is still written back.
                Vector tempVector = vector;
                switch (this.TeachModuleScreenModel.InEditingPositionAxis)
                {
                    case Base.RobotAxis.X:
                        vector = new Vector(currentItem.Value, tempVector.Y, tempVector.Z, this.TeachModuleScreenModel.TeachPointUnit.SIUnit);
                        break;

                    case Base.RobotAxis.Y:
                        vector = new Vector(tempVector.X, currentItem.Value, tempVector.Z, this.TeachModuleScreenModel.TeachPointUnit.SIUnit);
                        break;

                    case Base.RobotAxis.Z:
                        vector = new Vector(tempVector.X, tempVector.Y, currentItem.Value, this.TeachModuleScreenModel.TeachPointUnit.SIUnit);
                        break;
                }

                // update the model and let it do the necessary operations
                this.TeachModuleScreenModel.TeachPoint = vector;
                // MoveRobotArm is called after the assignment, so the model already holds the new
                // point when it runs.
                this.TeachModuleScreenModel.MoveRobotArm();
            }
        }

        /// <summary>
        /// A TeachPoint is selected for editing or editing has ended.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Edit mode change arguments.</param>
        private void HandlePositionEdited(object sender, EditModeEventArgs e)
        {
            TeachPointListViewItem currentItem = sender as TeachPointListViewItem;
            if (currentItem != null)
            {
                // IsInEditMode mirrors the row's editing state both when it enters and when it
                // leaves edit mode.
                this.TeachModuleScreenModel.IsInEditMode = currentItem.IsEditing;
                if (currentItem.IsEditing)
                {
                    // An empty tag gives a space that matches no case, so InEditingPositionAxis
                    // keeps its previous value while StartEditingPosition is still called.
                    char tag = currentItem.Tag.ToString().Length > 0 ? currentItem.Tag.ToString()[0] : ' ';
                    switch (tag)
                    {
                        case 'x':
                            this.TeachModuleScreenModel.InEditingPositionAxis = Base.RobotAxis.X;
                            break;

                        case 'y':
                            this.TeachModuleScreenModel.InEditingPositionAxis = Base.RobotAxis.Y;
                            break;

                        case 'z':
                            this.TeachModuleScreenModel.InEditingPositionAxis = Base.RobotAxis.Z;
                            break;
                    }
                    // The axis is set before StartEditingPosition, so the model already holds the
                    // axis being edited when it runs.
                    this.TeachModuleScreenModel.StartEditingPosition();
                }
                else
                {
                    // Only a cancel discards the edit (false); any other reason for leaving edit
                    // mode keeps it (true).
                    if (e.Reason == EditModeChangeReason.CancelEdit)
                    {
                        this.TeachModuleScreenModel.EndEditingPosition(false);
                    }
                    else
                    {
                        this.TeachModuleScreenModel.EndEditingPosition(true);
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check keeps this call from
            // failing.
            if (disposing && this.components != null) this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleTeachScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.parameterList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.titledLabel1 = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.columnHeaderLabels1 = new Telbezo.Palplus.LocalTerminal.CustomControls.ColumnHeaderLabels();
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
            // columnHeaderLabels1
            // 
            resources.ApplyResources(this.columnHeaderLabels1, "columnHeaderLabels1");
            this.columnHeaderLabels1.Name = "columnHeaderLabels1";
            // 
            // ModuleTeachScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.columnHeaderLabels1);
            this.Controls.Add(this.titledLabel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.infoTextLabel);
            this.Controls.Add(this.parameterList);
            this.Name = "ModuleTeachScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
