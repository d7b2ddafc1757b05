/*
 * Two WinForms screen views for teaching a robot position. Each is bound to its own screen model,
 * TeachRobotPositionScreenModel or TeachStandbyPositionScreenModel, and they are otherwise built
 * alike. Model change notifications reach HandlePropertyChanged. It copies the info text, title
 * and picture into controls. For the teach point it builds a three-row X/Y/Z numeric list on the
 * first notification and refreshes those rows afterwards. Entering edit mode on a row picks the
 * model's axis from the row tag and starts editing. Value changes during the edit replace that one
 * coordinate and move the arm. Leaving edit mode ends editing, committing unless it was cancelled.
 */
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Base;
using NLog;
using System.Globalization;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Provides the visual appearance of the teach robot position screen.
    /// </summary>
    public class TeachRobotPositionScreenView : ApplicationScreenViewBase
    {
        /// <summary>
        /// Static NLog logger shared by all instances of this view, obtained under a fixed name
        /// string rather than the type name.
        /// </summary>
        private static Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.TeachExchangePosition");

        #region Construction and Destruction

        /// <summary>
        /// Initializes the TeachRobotPositionScreenView.
        /// </summary>
        public TeachRobotPositionScreenView()
        {
            // InitializeComponent has to run first: it creates the controls touched below and
            // gives the list a Tahoma caption font, which the following lines replace with the
            // shared default fonts.
            InitializeComponent();

            // Setting Compatible Font.
            infoTextLabel.Font = DefaultFontRegular;
            parameterList.CaptionFont = DefaultFontRegular;
            parameterList.Font = DefaultFontRegular;
            titledLabel1.Font = SmallDefaultFontRegular;
            // With compatible text rendering the label draws its text through GDI+ Graphics
            // instead of TextRenderer.
            infoTextLabel.UseCompatibleTextRendering = true;
        }

        #endregion Construction and Destruction

        #region Protected Methods

        /// <summary>
        /// Handels the property changes of the model.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="PropertyChangedEventArgs"/> that contains the event data.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched exactly and case-sensitively; any name not handled here
            // is ignored.
            if (e.PropertyName.Equals("InfoText"))
            {
                this.infoTextLabel.Text = this.TeachModuleScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                // One "TitleText" notification refreshes both parts of the titled label, reading
                // Title and TitleDescription from the model.
                titledLabel1.Title = this.TeachModuleScreenModel.Title;
                titledLabel1.Text = this.TeachModuleScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals("TeachPoint"))
            {
                // The list is empty only until rows have been created, so the first TeachPoint
                // notification builds the rows and later ones only rewrite their values and
                // read-only state.
                if (this.parameterList.Count == 0)
                {
                    this.CreateTeachPointView();
                }
                else
                {
                    this.UpdateTeachPointView();
                }
            }
            else if (e.PropertyName.Equals("TeachPicture"))
            {
                Image img = this.TeachModuleScreenModel.TeachingImage;
                // A null image is skipped, so the picture box keeps the image it already showed.
                if (img != null)
                {
                    this.pictureBox1.Image = img;
                }
            }
        }
        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Creates the teach point view.
        /// </summary>
        private void CreateTeachPointView()
        {
            // Without a model of the expected type nothing is added, the list stays empty, and the
            // next TeachPoint notification tries to build the rows again.
            if (this.TeachModuleScreenModel != null)
            {
                // Row additions are wrapped in SuspendUpdates and ResumeUpdates(true) so the three
                // rows are applied to the list as one batch.
                parameterList.SuspendUpdates();

                // One formatter instance is shared by all three rows.
                AbsolutePrecisionNumberFormatter formatter = new AbsolutePrecisionNumberFormatter();

                // create xPosition item.
                NumericListViewItem xListViewItem = new NumericListViewItem();
                xListViewItem.Formatter = formatter;
                xListViewItem.SlowMode = true;
                // The teach point unit is attached to the row twice, as DataObject here and as
                // Unit below.
                xListViewItem.DataObject = this.TeachModuleScreenModel.TeachPointUnit;
                xListViewItem.Caption = String.Format(CultureInfo.InvariantCulture, TerminalResources.FieldName_Position, "X");
                // HandlePositionEdited reads only the first character of this tag: 'x' from
                // "xPosition" selects RobotAxis.X.
                xListViewItem.Tag = "xPosition";
                // The editable range comes from the robot arm model's axis limits, taken as SI
                // values through ValueSI.
                xListViewItem.MinValue = this.TeachModuleScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.X).ValueSI;
                xListViewItem.MaxValue = this.TeachModuleScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.X).ValueSI;
                xListViewItem.IncrementValue = 0.0001;
                xListViewItem.Unit = this.TeachModuleScreenModel.TeachPointUnit;
                // The initial value is assigned before the event handlers are attached, so this
                // assignment never reaches HandlePositionChanged.
                xListViewItem.Value = this.TeachModuleScreenModel.TeachPoint.X;
                xListViewItem.EditModeChanged += HandlePositionEdited;
                xListViewItem.ValueChanged += HandlePositionChanged;
                // Same as !CanBeEdited: the row is read-only whenever the model reports that
                // editing is not allowed.
                xListViewItem.IsReadOnly = (this.TeachModuleScreenModel.CanBeEdited) ? false : true;
                // The order of AddItem calls fixes the indices UpdateTeachPointView reads: X at 0,
                // Y at 1, Z at 2.
                this.parameterList.AddItem(xListViewItem);

                // create yPosition item.
                NumericListViewItem yListViewItem = new NumericListViewItem();
                yListViewItem.Formatter = formatter;
                yListViewItem.SlowMode = true;
                yListViewItem.DataObject = this.TeachModuleScreenModel.TeachPointUnit;
                yListViewItem.Caption = String.Format(CultureInfo.InvariantCulture, TerminalResources.FieldName_Position, "Y");
                yListViewItem.Tag = "yPosition";
                yListViewItem.MinValue = this.TeachModuleScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Y).ValueSI;
                yListViewItem.MaxValue = this.TeachModuleScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Y).ValueSI;
                yListViewItem.IncrementValue = 0.0001;
                yListViewItem.Unit = this.TeachModuleScreenModel.TeachPointUnit;
                yListViewItem.Value = this.TeachModuleScreenModel.TeachPoint.Y;
                yListViewItem.EditModeChanged += HandlePositionEdited;
                yListViewItem.ValueChanged += HandlePositionChanged;
                yListViewItem.IsReadOnly = (this.TeachModuleScreenModel.CanBeEdited) ? false : true;
                this.parameterList.AddItem(yListViewItem);

                // create zPosition item.
                NumericListViewItem zListViewItem = new NumericListViewItem();
                zListViewItem.Formatter = formatter;
                zListViewItem.SlowMode = true;
                zListViewItem.DataObject = this.TeachModuleScreenModel.TeachPointUnit;
                zListViewItem.Caption = String.Format(CultureInfo.InvariantCulture, TerminalResources.FieldName_Position, "Z");
                zListViewItem.Tag = "zPosition";
                zListViewItem.MinValue = this.TeachModuleScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Z).ValueSI;
                zListViewItem.MaxValue = this.TeachModuleScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Z).ValueSI;
                zListViewItem.IncrementValue = 0.0001;
                zListViewItem.Unit = this.TeachModuleScreenModel.TeachPointUnit;
                zListViewItem.Value = this.TeachModuleScreenModel.TeachPoint.Z;
                zListViewItem.EditModeChanged += HandlePositionEdited;
                zListViewItem.ValueChanged += HandlePositionChanged;
                zListViewItem.IsReadOnly = (this.TeachModuleScreenModel.CanBeEdited) ? false : true;
                this.parameterList.AddItem(zListViewItem);

                // An index of -1 leaves no row selected once the list is built.
                this.parameterList.SelectedIndex = -1;
                this.parameterList.ResumeUpdates(true);
            }
        }

        /// <summary>
        /// Updates the teach point view.
        /// </summary>
        private void UpdateTeachPointView()
        {
            if (this.TeachModuleScreenModel != null)
            {
                // ToArray copies the current items into an array so they can be read by index; the
                // code expects the three rows from CreateTeachPointView at positions 0 to 2.
                FormattedListViewItem[] items = this.parameterList.Items.ToArray();

                this.parameterList.SuspendUpdates();

                // The as-cast gives null for a row that is not a NumericListViewItem, and that
                // axis is then skipped.
                NumericListViewItem xListViewItem = items[0] as NumericListViewItem;
                if (xListViewItem != null)
                {
                    // Only value and read-only state are refreshed here; captions, limits, unit,
                    // formatter and handlers from creation stay as they were.
                    xListViewItem.Value = this.TeachModuleScreenModel.TeachPoint.X;
                    xListViewItem.IsReadOnly = !this.TeachModuleScreenModel.CanBeEdited;
                }

                NumericListViewItem yListViewItem = items[1] as NumericListViewItem;
                if (yListViewItem != null)
                {
                    yListViewItem.Value = this.TeachModuleScreenModel.TeachPoint.Y;
                    yListViewItem.IsReadOnly = !this.TeachModuleScreenModel.CanBeEdited;
                }

                NumericListViewItem zListViewItem = items[2] as NumericListViewItem;
                if (zListViewItem != null)
                {
                    zListViewItem.Value = this.TeachModuleScreenModel.TeachPoint.Z;
                    zListViewItem.IsReadOnly = !this.TeachModuleScreenModel.CanBeEdited;
                }

                this.parameterList.ResumeUpdates(true);
            }
        }

        /// <summary>
        /// Handles the change of a value.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void HandlePositionChanged(object sender, EventArgs e)
        {
            // Only changes made while the row is in edit mode are acted on; values assigned while
            // it is not editing, for instance by UpdateTeachPointView, do not touch the model.
            NumericListViewItem item = sender as NumericListViewItem;
            if (item != null && item.IsEditing)
            {
                Vector currTeachPoint = this.TeachModuleScreenModel.TeachPoint;
                // tempTeachPoint holds the coordinates from before this change, and the two axes
                // not being edited are copied from it.
                Vector tempTeachPoint = currTeachPoint;

                // The axis comes from the model's InEditingPositionAxis, set by
                // HandlePositionEdited when the edit began, not from the sender. Example: point
                // (0.5, 0.2, 0.1), axis Y, row value 0.25 gives (0.5, 0.25, 0.1) in the SI unit of
                // TeachPointUnit. For any other axis value the point is left as read, yet it is
                // still written back.
                switch (this.TeachModuleScreenModel.InEditingPositionAxis)
                {
                    case RobotAxis.X:
                        currTeachPoint = new Vector(item.Value, tempTeachPoint.Y, tempTeachPoint.Z, this.TeachModuleScreenModel.TeachPointUnit.SIUnit);
                        break;

                    case RobotAxis.Y:
                        currTeachPoint = new Vector(tempTeachPoint.X, item.Value, tempTeachPoint.Z, this.TeachModuleScreenModel.TeachPointUnit.SIUnit);
                        break;

                    case RobotAxis.Z:
                        currTeachPoint = new Vector(tempTeachPoint.X, tempTeachPoint.Y, item.Value, this.TeachModuleScreenModel.TeachPointUnit.SIUnit);
                        break;
                }
                // apply the new position and move the arm
                this.TeachModuleScreenModel.TeachPoint = currTeachPoint;

                // The new point is stored before MoveRobotArm is called, so each value change
                // during an edit issues a move with the point just written.
                this.TeachModuleScreenModel.MoveRobotArm();
            }
        }

        /// <summary>
        /// Handles the editing of a position.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EditModeEventArgs"/> that contains the last edit event data.</param>
        private void HandlePositionEdited(object sender, EditModeEventArgs e)
        {
            NumericListViewItem item = sender as NumericListViewItem;
            if (item != null)
            {
                // IsEditing shows which way the mode switched: true means the row just entered
                // edit mode, false means it just left it.
                if (item.IsEditing)
                {
                    // An empty tag yields a space, which matches no case; the model's axis then
                    // keeps its previous value and StartEditingPosition is still called.
                    switch (item.Tag.ToString().Length > 0 ? item.Tag.ToString()[0] : ' ')
                    {
                        case 'x':
                            this.TeachModuleScreenModel.InEditingPositionAxis = RobotAxis.X;
                            break;
                        case 'y':
                            this.TeachModuleScreenModel.InEditingPositionAxis = RobotAxis.Y;
                            break;
                        case 'z':
                            this.TeachModuleScreenModel.InEditingPositionAxis = RobotAxis.Z;
                            break;
                    }
                    // start editing the position
                    this.TeachModuleScreenModel.StartEditingPosition();
                }
                else
                {
                    // Leaving by cancellation calls EndEditingPosition(false); every other reason
                    // calls EndEditingPosition(true).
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

        #endregion  Private Methods

        #region Public Properties

        /// <summary>
        /// Gets the screen model as an object of type <see cref="TeachRobotPositionScreenModel"/>.
        /// </summary>
        public TeachRobotPositionScreenModel TeachModuleScreenModel
        {
            // Returns null when ScreenModel is some other type; the create and update methods
            // check for null and then do nothing.
            get { return this.ScreenModel as TeachRobotPositionScreenModel; }
        }
        #endregion Public Properties

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose (disposing true) and
            // only when it exists; the base class is disposed in every case afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            // ParkstationTeachScreenView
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
        #endregion

        #region Private Properties

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows the model's InfoText.
        /// </summary>
        private System.Windows.Forms.Label infoTextLabel;
        /// <summary>
        /// Holds the axis rows in X, Y, Z order; its Count decides whether a TeachPoint
        /// notification creates or updates rows.
        /// </summary>
        private FormattedListView parameterList;
        /// <summary>
        /// Shows the model's TeachingImage; a null image leaves the previous one in place.
        /// </summary>
        private PictureBox pictureBox1;
        /// <summary>
        /// Shows the model's Title as its title and TitleDescription as its text.
        /// </summary>
        private TitledLabel titledLabel1;
        #endregion  Private Properties
    }

    /// <summary>
    /// Same controls and behaviour as TeachRobotPositionScreenView, but every read, write, move and
    /// edit call goes to a TeachStandbyPositionScreenModel.
    /// </summary>
    public class TeachStandbyPositionScreenView : ApplicationScreenViewBase
    {
        /// <summary>
        /// Static NLog logger for this view, shared by all instances and requested under its own
        /// fixed name.
        /// </summary>
        private static Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.TeachStandbyPosition");

        #region Construction and Destruction

        /// <summary>
        /// Initializes the TeachStandbyPositionScreenView.
        /// </summary>
        public TeachStandbyPositionScreenView()
        {
            // Must come before the font assignments, because it creates the controls and sets the
            // designer caption font that they override.
            InitializeComponent();

            // Setting Compatible Font.
            infoTextLabel.Font = DefaultFontRegular;
            parameterList.CaptionFont = DefaultFontRegular;
            parameterList.Font = DefaultFontRegular;
            titledLabel1.Font = SmallDefaultFontRegular;
            infoTextLabel.UseCompatibleTextRendering = true;
        }

        #endregion Construction and Destruction

        #region Protected Methods

        /// <summary>
        /// Handels the property changes of the model.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="PropertyChangedEventArgs"/> that contains the event data.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Unknown property names fall through every branch and change nothing.
            if (e.PropertyName.Equals("InfoText"))
            {
                this.infoTextLabel.Text = this.TeachModuleScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                titledLabel1.Title = this.TeachModuleScreenModel.Title;
                titledLabel1.Text = this.TeachModuleScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals("TeachPoint"))
            {
                // An empty list means the rows were never built; otherwise the existing three rows
                // are refreshed in place.
                if (this.parameterList.Count == 0)
                {
                    this.CreateTeachPointView();
                }
                else
                {
                    this.UpdateTeachPointView();
                }
            }
            else if (e.PropertyName.Equals("TeachPicture"))
            {
                // The picture box is only updated with a non-null image.
                Image img = this.TeachModuleScreenModel.TeachingImage;
                if (img != null)
                {
                    this.pictureBox1.Image = img;
                }
            }
        }
        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Creates the teach point view.
        /// </summary>
        private void CreateTeachPointView()
        {
            // If the screen model is missing or of another type, no rows are added and a later
            // TeachPoint notification will call this method again.
            if (this.TeachModuleScreenModel != null)
            {
                // Suspended here and resumed with ResumeUpdates(true) at the end, so all three
                // rows land in the list together.
                parameterList.SuspendUpdates();

                AbsolutePrecisionNumberFormatter formatter = new AbsolutePrecisionNumberFormatter();

                // create xPosition item.
                NumericListViewItem xListViewItem = new NumericListViewItem();
                xListViewItem.Formatter = formatter;
                xListViewItem.SlowMode = true;
                xListViewItem.DataObject = this.TeachModuleScreenModel.TeachPointUnit;
                xListViewItem.Caption = String.Format(CultureInfo.InvariantCulture, TerminalResources.FieldName_Position, "X");
                // The leading 'x' of this tag is what maps this row to RobotAxis.X when editing
                // begins.
                xListViewItem.Tag = "xPosition";
                // Lower and upper limits are read from the arm model per axis and passed as SI
                // values.
                xListViewItem.MinValue = this.TeachModuleScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.X).ValueSI;
                xListViewItem.MaxValue = this.TeachModuleScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.X).ValueSI;
                xListViewItem.IncrementValue = 0.0001;
                xListViewItem.Unit = this.TeachModuleScreenModel.TeachPointUnit;
                // Set before ValueChanged is subscribed, so building the row does not trigger a
                // move.
                xListViewItem.Value = this.TeachModuleScreenModel.TeachPoint.X;
                xListViewItem.EditModeChanged += HandlePositionEdited;
                xListViewItem.ValueChanged += HandlePositionChanged;
                // Evaluates to !CanBeEdited.
                xListViewItem.IsReadOnly = (this.TeachModuleScreenModel.CanBeEdited) ? false : true;
                this.parameterList.AddItem(xListViewItem);

                // create yPosition item.
                NumericListViewItem yListViewItem = new NumericListViewItem();
                yListViewItem.Formatter = formatter;
                yListViewItem.SlowMode = true;
                yListViewItem.DataObject = this.TeachModuleScreenModel.TeachPointUnit;
                yListViewItem.Caption = String.Format(CultureInfo.InvariantCulture, TerminalResources.FieldName_Position, "Y");
                yListViewItem.Tag = "yPosition";
                yListViewItem.MinValue = this.TeachModuleScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Y).ValueSI;
                yListViewItem.MaxValue = this.TeachModuleScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Y).ValueSI;
                yListViewItem.IncrementValue = 0.0001;
                yListViewItem.Unit = this.TeachModuleScreenModel.TeachPointUnit;
                yListViewItem.Value = this.TeachModuleScreenModel.TeachPoint.Y;
                yListViewItem.EditModeChanged += HandlePositionEdited;
                yListViewItem.ValueChanged += HandlePositionChanged;
                yListViewItem.IsReadOnly = (this.TeachModuleScreenModel.CanBeEdited) ? false : true;
                this.parameterList.AddItem(yListViewItem);

                // create zPosition item.
                NumericListViewItem zListViewItem = new NumericListViewItem();
                zListViewItem.Formatter = formatter;
                zListViewItem.SlowMode = true;
                zListViewItem.DataObject = this.TeachModuleScreenModel.TeachPointUnit;
                zListViewItem.Caption = String.Format(CultureInfo.InvariantCulture, TerminalResources.FieldName_Position, "Z");
                zListViewItem.Tag = "zPosition";
                zListViewItem.MinValue = this.TeachModuleScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Z).ValueSI;
                zListViewItem.MaxValue = this.TeachModuleScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Z).ValueSI;
                zListViewItem.IncrementValue = 0.0001;
                zListViewItem.Unit = this.TeachModuleScreenModel.TeachPointUnit;
                zListViewItem.Value = this.TeachModuleScreenModel.TeachPoint.Z;
                zListViewItem.EditModeChanged += HandlePositionEdited;
                zListViewItem.ValueChanged += HandlePositionChanged;
                zListViewItem.IsReadOnly = (this.TeachModuleScreenModel.CanBeEdited) ? false : true;
                // Z is added last and so sits at index 2, where UpdateTeachPointView looks for it.
                this.parameterList.AddItem(zListViewItem);

                this.parameterList.SelectedIndex = -1;
                this.parameterList.ResumeUpdates(true);
            }
        }

        /// <summary>
        /// Updates the teach point view.
        /// </summary>
        private void UpdateTeachPointView()
        {
            if (this.TeachModuleScreenModel != null)
            {
                // The array copy lets the rows be read by position 0, 1 and 2, matching the order
                // they were added in.
                FormattedListViewItem[] items = this.parameterList.Items.ToArray();

                this.parameterList.SuspendUpdates();

                // A row of another type at this index is skipped rather than updated.
                NumericListViewItem xListViewItem = items[0] as NumericListViewItem;
                if (xListViewItem != null)
                {
                    // The row shows the coordinate as stored in the model's TeachPoint, and its
                    // read-only flag follows CanBeEdited.
                    xListViewItem.Value = this.TeachModuleScreenModel.TeachPoint.X;
                    xListViewItem.IsReadOnly = !this.TeachModuleScreenModel.CanBeEdited;
                }

                NumericListViewItem yListViewItem = items[1] as NumericListViewItem;
                if (yListViewItem != null)
                {
                    yListViewItem.Value = this.TeachModuleScreenModel.TeachPoint.Y;
                    yListViewItem.IsReadOnly = !this.TeachModuleScreenModel.CanBeEdited;
                }

                NumericListViewItem zListViewItem = items[2] as NumericListViewItem;
                if (zListViewItem != null)
                {
                    zListViewItem.Value = this.TeachModuleScreenModel.TeachPoint.Z;
                    zListViewItem.IsReadOnly = !this.TeachModuleScreenModel.CanBeEdited;
                }

                this.parameterList.ResumeUpdates(true);
            }
        }

        /// <summary>
        /// Handles the change of a value.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void HandlePositionChanged(object sender, EventArgs e)
        {
            NumericListViewItem item = sender as NumericListViewItem;
            // Changes while the row is not editing are ignored, so the arm is only moved from user
            // edits.
            if (item != null && item.IsEditing)
            {
                Vector currTeachPoint = this.TeachModuleScreenModel.TeachPoint;
                // Copy of the point before the change; the unedited coordinates are taken from it.
                Vector tempTeachPoint = currTeachPoint;

                // Switches on the axis recorded when editing started. Example: point (1.0, 2.0,
                // 3.0) with axis X and row value 1.5 becomes (1.5, 2.0, 3.0).
                switch (this.TeachModuleScreenModel.InEditingPositionAxis)
                {
                    case RobotAxis.X:
                        currTeachPoint = new Vector(item.Value, tempTeachPoint.Y, tempTeachPoint.Z, this.TeachModuleScreenModel.TeachPointUnit.SIUnit);
                        break;

                    case RobotAxis.Y:
                        currTeachPoint = new Vector(tempTeachPoint.X, item.Value, tempTeachPoint.Z, this.TeachModuleScreenModel.TeachPointUnit.SIUnit);
                        break;

                    case RobotAxis.Z:
                        currTeachPoint = new Vector(tempTeachPoint.X, tempTeachPoint.Y, item.Value, this.TeachModuleScreenModel.TeachPointUnit.SIUnit);
                        break;
                }
                // apply the new position and move the arm
                this.TeachModuleScreenModel.TeachPoint = currTeachPoint;

                // Runs after the new point has been stored in the model, on every change made
                // during the edit.
                this.TeachModuleScreenModel.MoveRobotArm();
            }
        }

        /// <summary>
        /// Handles the editing of a position.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EditModeEventArgs"/> that contains the last edit event data.</param>
        private void HandlePositionEdited(object sender, EditModeEventArgs e)
        {
            NumericListViewItem item = sender as NumericListViewItem;
            if (item != null)
            {
                if (item.IsEditing)
                {
                    // First character of the tag, or a space when the tag text is empty; the space
                    // selects no axis.
                    switch (item.Tag.ToString().Length > 0 ? item.Tag.ToString()[0] : ' ')
                    {
                        case 'x':
                            this.TeachModuleScreenModel.InEditingPositionAxis = RobotAxis.X;
                            break;
                        case 'y':
                            this.TeachModuleScreenModel.InEditingPositionAxis = RobotAxis.Y;
                            break;
                        case 'z':
                            this.TeachModuleScreenModel.InEditingPositionAxis = RobotAxis.Z;
                            break;
                    }
                    // start editing the position
                    this.TeachModuleScreenModel.StartEditingPosition();
                }
                else
                {
                    // Cancel reverts through EndEditingPosition(false); any other way of leaving
                    // edit mode commits with EndEditingPosition(true).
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

        #endregion  Private Methods

        #region Public Properties

        /// <summary>
        /// Gets the screen model as an object of type <see cref="TeachStandbyPositionScreenModel"/>.
        /// </summary>
        public TeachStandbyPositionScreenModel TeachModuleScreenModel
        {
            // Null unless ScreenModel is a TeachStandbyPositionScreenModel.
            get { return this.ScreenModel as TeachStandbyPositionScreenModel; }
        }
        #endregion Public Properties

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the component container only when called with disposing true, then always
            // defers to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            // ParkstationTeachScreenView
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
        #endregion

        #region Private Properties

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label infoTextLabel;
        /// <summary>
        /// Rows are kept in X, Y, Z order; the update path addresses them by that index.
        /// </summary>
        private FormattedListView parameterList;
        /// <summary>
        /// Displays the model's TeachingImage whenever a non-null one is announced.
        /// </summary>
        private PictureBox pictureBox1;
        private TitledLabel titledLabel1;
        #endregion  Private Properties
    }
}
