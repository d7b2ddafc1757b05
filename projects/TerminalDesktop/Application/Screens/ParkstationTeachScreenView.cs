/*
 * Shows a parkstation teach point as three editable X, Y and Z rows, together with info text, a
 * title, column headers and a picture, all refreshed from the model's property-change
 * notifications. HandlePropertyChanged sends each property name to its control; teach point
 * notifications build the rows once and afterwards update them in place. When a row enters edit
 * mode, HandlePositionEdited tells the model which axis is being edited and starts editing. Each
 * value change during that edit goes through HandlePositionChanged, which rebuilds the teach point
 * and moves the robot arm. Leaving edit mode ends the edit, committing it or not depending on the
 * reason.
 */
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	public class ParkstationTeachScreenView : ApplicationScreenViewBase
	{
		private static readonly Logger logger = LogManager.GetLogger(
			"Telbezo.Palplus.LocalTerminal.Application.Screens.TeachParkstationView");

		public ParkstationTeachScreenView()
		{
			InitializeComponent();
			
			// These fonts are set after InitializeComponent, so they replace the designer values,
			// such as the Tahoma 10 caption font of the parameter list.
			this.infoTextLabel.Font = this.DefaultFontRegular;
			this.parameterList.CaptionFont = this.DefaultFontRegular;
			this.parameterList.Font = this.DefaultFontRegular;
			this.titledLabel1.Font = this.SmallDefaultFontRegular;
			this.columnHeaderLabels1.Font = this.SmallDefaultFontRegular;

			infoTextLabel.UseCompatibleTextRendering = true;
		}

		/// <summary>
		/// Is null when the screen model is of another type. CreateTeachPointView and
		/// UpdateTeachPointView test for that before use.
		/// </summary>
		public ParkstationTeachScreenModel ParkstationTeachModel
		{
			get { return this.ScreenModel as ParkstationTeachScreenModel; }
		}

		protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Names are compared as exact strings, and any property name not matched below is
			// ignored.
			if (e.PropertyName.Equals("InfoText"))
			{
				infoTextLabel.Text = ParkstationTeachModel.InfoText;
			}
			else if (e.PropertyName.Equals("TitleText"))
			{
				titledLabel1.Title = ParkstationTeachModel.Title;
				titledLabel1.Text = ParkstationTeachModel.TitleDescription;
			}
			else if (e.PropertyName.Equals("ColumnHeader"))
			{
				columnHeaderLabels1.ColumnHeaderLeft = ParkstationTeachModel.ColumnHeaderPosition;
				columnHeaderLabels1.ColumnHeaderMiddle = ParkstationTeachModel.ColumnHeaderActualTeachPoint;
				columnHeaderLabels1.ColumnHeaderRight = ParkstationTeachModel.ColumnHeaderNeedleGuide;
			}
			else if (e.PropertyName.Equals("TeachPoint") || e.PropertyName.Equals("ActualTeachPoint"))
			{
				// An empty list means the rows were never built. The first TeachPoint or
				// ActualTeachPoint notification creates the three rows, and every later one only
				// refreshes their values.
				if (this.parameterList.Count == 0)
					this.CreateTeachPointView();
				else
					this.UpdateTeachPointView();
			}
			else if (e.PropertyName.Equals("CanBeEdited"))
			{
				// Applies CanBeEdited to every row, then clears the selection with -1.
				foreach (FormattedListViewItem item in this.parameterList.Items)
				{
					item.IsReadOnly = !ParkstationTeachModel.CanBeEdited;
				}
				this.parameterList.SelectedIndex = -1;
			}
			else if (e.PropertyName.Equals("ParameterEdit"))
			{
				// Only the selected row is checked, and only if it is in edit mode.
				TeachPointListViewItem editteditem =  parameterList.SelectedItem as TeachPointListViewItem;
				if (editteditem != null && editteditem.IsEditing)
				{
					editteditem.CancelEdit();
				}
			}
            else if (e.PropertyName.Equals("TeachPicture"))
            {
                // A null image keeps the picture that is already shown.
                System.Drawing.Image m_teachImage = ParkstationTeachModel.TeachingImage;
                if (m_teachImage != null)
                {
                    pictureBox1.Image = m_teachImage;
                }
            }
		}

		private void CreateTeachPointView()
		{
			if (ParkstationTeachModel != null)
			{
				// Suspend displaying list updates during creation.
				this.parameterList.SuspendUpdates();
				// A single formatter instance is shared by all three rows.
				AbsolutePrecisionNumberFormatter formatter = new AbsolutePrecisionNumberFormatter();

				// Each row edits one component of TeachPoint and shows the matching
				// ActualTeachPoint component as SavedValue. Its range comes from the robot arm's
				// axis limits in SI units, and IncrementValue 0.0001 sets the step.
				TeachPointListViewItem xPosition = new TeachPointListViewItem();
				xPosition.Formatter = formatter;
				xPosition.SlowMode = true;
				xPosition.DataObject = ParkstationTeachModel.TeachPointUnit;
				xPosition.Caption = "X";
				// HandlePositionEdited maps a row to its axis by the first letter of this tag, so
				// 'x' selects AxisX.
				xPosition.Tag = "xPosition";
				xPosition.MinValue = ParkstationTeachModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.AxisX).ValueSI;
				xPosition.MaxValue = ParkstationTeachModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.AxisX).ValueSI;
				xPosition.IncrementValue = 0.0001;
				xPosition.Unit = ParkstationTeachModel.TeachPointUnit;
				xPosition.Value = ParkstationTeachModel.TeachPoint.X;
				xPosition.EditModeChanged += new System.EventHandler<EditModeEventArgs>(this.HandlePositionEdited);
				xPosition.ValueChanged += new System.EventHandler(this.HandlePositionChanged);
				// Rows start read-only. They become editable only after a CanBeEdited notification
				// or an UpdateTeachPointView call while the model allows editing.
				xPosition.IsReadOnly = true;
				xPosition.SavedValue = ParkstationTeachModel.ActualTeachPoint.X;
				parameterList.AddItem(xPosition);

				TeachPointListViewItem yPosition = new TeachPointListViewItem();
				yPosition.Formatter = formatter;
				yPosition.SlowMode = true;
				yPosition.DataObject = ParkstationTeachModel.TeachPointUnit;
				yPosition.Caption = "Y";
				yPosition.Tag = "yPosition";
				yPosition.MinValue = ParkstationTeachModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.AxisY).ValueSI;
				yPosition.MaxValue = ParkstationTeachModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.AxisY).ValueSI;
				yPosition.IncrementValue = 0.0001;
				yPosition.Unit = ParkstationTeachModel.TeachPointUnit;
				yPosition.Value = ParkstationTeachModel.TeachPoint.Y;
				yPosition.EditModeChanged += new System.EventHandler<EditModeEventArgs>(this.HandlePositionEdited);
				yPosition.ValueChanged += new System.EventHandler(this.HandlePositionChanged);
				yPosition.IsReadOnly = true;
				yPosition.SavedValue = ParkstationTeachModel.ActualTeachPoint.Y;
				parameterList.AddItem(yPosition);

				TeachPointListViewItem zPosition = new TeachPointListViewItem();
				zPosition.Formatter = formatter;
				zPosition.SlowMode = true;
				zPosition.DataObject = ParkstationTeachModel.TeachPointUnit;
				zPosition.Caption = "Z";
				zPosition.Tag = "zPosition";
				zPosition.MinValue = ParkstationTeachModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.AxisZ).ValueSI;
				zPosition.MaxValue = ParkstationTeachModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.AxisZ).ValueSI;
				zPosition.IncrementValue = 0.0001;
				zPosition.Unit = ParkstationTeachModel.TeachPointUnit;
				zPosition.Value = ParkstationTeachModel.TeachPoint.Z;
				zPosition.EditModeChanged += new System.EventHandler<EditModeEventArgs>(this.HandlePositionEdited);
				zPosition.ValueChanged += new System.EventHandler(this.HandlePositionChanged);
				zPosition.IsReadOnly = true;
				zPosition.SavedValue = ParkstationTeachModel.ActualTeachPoint.Z;
				this.parameterList.AddItem(zPosition);

				// Done. Resume updates and force a refresh.
				this.parameterList.SelectedIndex = -1;
				this.parameterList.ResumeUpdates(true);
			}
		}

		// performance: never call CreateTeachPointView() because of constant iterating of every listviewitem
		private void UpdateTeachPointView()
		{
			if (ParkstationTeachModel != null)
			{
				// The row order set by CreateTeachPointView is X, Y, Z at indexes 0, 1 and 2. This
				// method relies on that order and needs at least three rows.
				FormattedListViewItem[] items = parameterList.Items.ToArray();

				// Suspend displaying list updates during creation.
				this.parameterList.SuspendUpdates();

				// The as cast yields null for a row of another type, and such a row is left
				// unchanged.
				var xPosition = items[0] as TeachPointListViewItem;
				if (xPosition != null)
				{
					xPosition.Value = ParkstationTeachModel.TeachPoint.X;
					xPosition.SavedValue = ParkstationTeachModel.ActualTeachPoint.X;
					// Every refresh keeps the rows' read-only state in line with CanBeEdited.
					xPosition.IsReadOnly = !ParkstationTeachModel.CanBeEdited;
				}

				var yPosition = items[1] as TeachPointListViewItem;
				if (yPosition != null)
				{
					yPosition.Value = ParkstationTeachModel.TeachPoint.Y;
					yPosition.SavedValue = ParkstationTeachModel.ActualTeachPoint.Y;
					yPosition.IsReadOnly = !ParkstationTeachModel.CanBeEdited;
				}

				var zPosition = items[2] as TeachPointListViewItem;
				if (zPosition != null)
				{
					zPosition.Value = ParkstationTeachModel.TeachPoint.Z;
					zPosition.SavedValue = ParkstationTeachModel.ActualTeachPoint.Z;
					zPosition.IsReadOnly = !ParkstationTeachModel.CanBeEdited;
				}

				// Done. Resume updates and force a refresh.
				this.parameterList.ResumeUpdates(true);
			}
		}

		private void HandlePositionChanged(object sender, System.EventArgs e)
		{
			TeachPointListViewItem senderItem = sender as TeachPointListViewItem;
			if (senderItem != null)
			{
                // Only value changes made while the row is in edit mode update the teach point and
                // move the arm.
                if (senderItem.IsEditing)
                {
                    var pos = ParkstationTeachModel.TeachPoint;
                    var currTeachPoint = pos;

                    // The axis chosen in HandlePositionEdited decides which component is replaced.
                    // For example, editing Y with teach point (0.1, 0.2, 0.3) and a new value of
                    // 0.25 gives (0.1, 0.25, 0.3). Any other axis keeps pos equal to the current
                    // teach point, which is assigned back unchanged, and the arm is still told to
                    // move.
                    switch (ParkstationTeachModel.InEditingPositionAxis)
                    {
                        case RobotAxis.AxisX:
                            // The new vector takes the SI unit of TeachPointUnit, so the row value
                            // is treated as being in that unit.
                            pos = new Vector(senderItem.Value, currTeachPoint.Y, currTeachPoint.Z, ParkstationTeachModel.TeachPointUnit.SIUnit);
                            break;
                        case RobotAxis.AxisY:
                            pos = new Vector(currTeachPoint.X, senderItem.Value, currTeachPoint.Z, ParkstationTeachModel.TeachPointUnit.SIUnit);
                            break;
                        case RobotAxis.AxisZ:
                            pos = new Vector(currTeachPoint.X, currTeachPoint.Y, senderItem.Value, ParkstationTeachModel.TeachPointUnit.SIUnit);
                            break;
                    }

                    ParkstationTeachModel.TeachPoint = pos;

                    ParkstationTeachModel.MoveRobotArm();
                }
            }
		}

		private void HandlePositionEdited(object sender, EditModeEventArgs e)
		{
			TeachPointListViewItem myItem = sender as TeachPointListViewItem;
			if (myItem != null)
			{
				if (myItem.IsEditing)
				{
					// An empty tag gives a space, which matches no case. The previous
					// InEditingPositionAxis then stays in place, and editing still starts.
					var tag = myItem.Tag.ToString();
					switch (tag.Length > 0 ? tag[0] : ' ')
					{
						case 'x':
							ParkstationTeachModel.InEditingPositionAxis = RobotAxis.AxisX;
							break;
						case 'y':
							ParkstationTeachModel.InEditingPositionAxis = RobotAxis.AxisY;
							break;
						case 'z':
							ParkstationTeachModel.InEditingPositionAxis = RobotAxis.AxisZ;
							break;
					}
					ParkstationTeachModel.StartEditingPosition();
				}
				else
				{
					// A CancelEdit reason ends editing with false. Every other reason for leaving
					// edit mode ends it with true.
					if (e.Reason == EditModeChangeReason.CancelEdit)
					{
						ParkstationTeachModel.EndEditingPosition(false);
					}
					else
					{
						ParkstationTeachModel.EndEditingPosition(true);
					}
				}
			}
		}

		/// <summary>
		/// Disposes the components container when it exists, then lets the base class dispose the
		/// rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the five controls, applies their localized resources and adds them to the view.
		/// Fonts set here are replaced in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParkstationTeachScreenView));
			this.infoTextLabel = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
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
			// ParkstationTeachScreenView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.columnHeaderLabels1);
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
		private FormattedListView parameterList;
        private System.Windows.Forms.PictureBox pictureBox1;
        private TitledLabel titledLabel1;
        private ColumnHeaderLabels columnHeaderLabels1;
	}
}
