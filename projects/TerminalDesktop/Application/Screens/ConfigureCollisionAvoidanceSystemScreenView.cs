/*
 * Shows a model's parameters as rows in a list and writes the user's edits back to that model. The
 * model's property-change notifications drive the view: "Parameters" rebuilds the rows, and other
 * names refresh the labels, the picture or the rows' read-only state, or cancel an active edit.
 * Each row's events go back to the model: selecting a row sets SelectedItem, and leaving edit mode
 * saves the value through SaveChangedParameter. Rows for teachable parameters and teach-point rows
 * also start and end a position edit on the model. A value change during that edit rebuilds the
 * teach point vector and moves the robot arm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	public class ConfigureCollisionAvoidanceSystemScreenView : ApplicationScreenViewBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox;
		/// <summary>
		/// Rows keep their IParameter, or the teach point unit, in DataObject, and the event
		/// handlers read it back from there.
		/// </summary>
		private FormattedListView parameterList;
		private CustomControls.TitledLabel titledLabel;
		private System.Windows.Forms.Label infoTextLabel;

		public ConfigureCollisionAvoidanceSystemScreenView()
		{
			this.InitializeComponent();
			// The wheel goes to the parameter list (selection and editing), as on the module screen of the same object.
			this.UseScreenControlNavigation = false;

			// Fonts are set after InitializeComponent so that the base screen's fonts replace the
			// designer fonts; in the other order, the designer values would win.
			this.infoTextLabel.Font = this.DefaultFontRegular;

			this.parameterList.CaptionFont = this.DefaultFontRegular;
			this.parameterList.Font = this.DefaultFontRegular;

			this.titledLabel.Font = this.SmallDefaultFontRegular;
			// Draws the label text with GDI+ Graphics instead of TextRenderer.
			this.infoTextLabel.UseCompatibleTextRendering = true;
		}
		
		public ConfigureCollisionAvoidanceSystemScreenModel ScreenModel
		{
			// Returns null when the base model is of another type.
			get { return base.ScreenModel as ConfigureCollisionAvoidanceSystemScreenModel; }
		}

		#region ScreenModel methods

		protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Property names are compared exactly and case-sensitively, and any name not listed
			// here is ignored.
			if (e.PropertyName.Equals("Parameters"))
			{
				this.CreateParameterView();

				// After a rebuild the first row is selected, which forwards its parameter to the
				// model; an empty list leaves the selection as it is.
				if (this.parameterList.Count > 0)
				{
					this.parameterList.SelectedIndex = 0;
				}
			}
			else if (e.PropertyName.Equals("InfoText"))
			{
				this.infoTextLabel.Text = this.ScreenModel.InfoText;
			}
			else if (e.PropertyName.Equals("TitleText"))
			{
				this.titledLabel.Title = this.ScreenModel.Title;
				this.titledLabel.Text = this.ScreenModel.TitleDescription;
			}
			else if (e.PropertyName.Equals("CanBeEdited"))
			{
				foreach (var item in this.parameterList.Items)
				{
					// Rows marked read-only by their parameter description stay read-only.
					var rowParameter = item.DataObject as IParameter;
					// Example: with CanBeEdited true and a read-only description, !true || true
					// gives true, so the row stays locked; with CanBeEdited false, every row is
					// read-only.
					item.IsReadOnly = !this.ScreenModel.CanBeEdited || (rowParameter != null && rowParameter.ParameterDescription.IsReadOnly);
				}
			}
			else if (e.PropertyName.Equals("ParameterEdit"))
			{
				// Only a numeric row that is being edited is cancelled; check rows and idle rows
				// are left alone.
				var listViewItem = parameterList.SelectedItem as NumericListViewItem;

				if (listViewItem != null && listViewItem.IsEditing)
				{
					listViewItem.CancelEdit();
				}
			}
			else if (e.PropertyName.Equals("TeachPicture"))
			{
				var image = this.ScreenModel.TeachingImage;

				// A null image keeps the picture that is already shown instead of clearing it.
				if (image != null)
				{
					this.pictureBox.Image = image;
				}
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Shows one row per model parameter; each "Parameters" notification builds the rows anew.
		/// </summary>
		private void CreateParameterView()
		{
			// Layout is suspended so the list lays out once, after all rows are added, rather than
			// after each one.
			this.parameterList.SuspendLayout();
			this.parameterList.Clear();

			foreach (var parameter in this.ScreenModel.Parameters)
			{
				var p = parameter;

				// Any runs the lambda at once and scans TeachableParameters by Equals, so a
				// parameter counts as teachable when at least one entry equals it.
				this.ViewAddParameter(p, this.ScreenModel.TeachableParameters.Any(prm => prm.Equals(p)));
			}

			this.parameterList.ResumeLayout(true);
		}

		private void ViewAddParameter(IParameter parameter, bool isTeachable)
		{
			if (this.ScreenModel != null)
			{
				// New formatter instances are made on every call, and at most one of them is
				// assigned to the row.
				var relativePrecisionFormatter = new RelativePrecisionNumberFormatter();
				var absolutePrecisionFormatter = new AbsolutePrecisionNumberFormatter();
				var normalFormatter = new NumberFormatter();

				if (parameter.ParameterDescription.ValueType == typeof(Boolean))
				{
					var boolItem = new CheckListViewItem();
					boolItem.DataObject = parameter;
					boolItem.Caption = this.ScreenModel.GetParameterDisplayName(parameter);
					// Convert.ToBoolean returns false for a null value and parses "True"/"False"
					// strings without regard to culture.
					boolItem.Value = Convert.ToBoolean(parameter.Value, CultureInfo.InvariantCulture);
					boolItem.EditModeChanged += this.HandleParamEditModeChanged;
					boolItem.SelectionChanged += this.HandleSelectionChanged;
					boolItem.IsReadOnly = parameter.ParameterDescription.IsReadOnly;
					this.parameterList.AddItem(boolItem);
				}
				else
				{
					var item = new NumericListViewItem();

					item.DataObject = parameter;
					item.Caption = this.ScreenModel.GetParameterDisplayName(parameter);

					if (isTeachable)
					{
						// Teachable rows use the position handler, which brackets the edit with
						// StartEditingPosition/EndEditingPosition and then saves the value.
						item.EditModeChanged += this.HandleTeachableParamEditModeChanged;
					}
					else
					{
						item.EditModeChanged += this.HandleParamEditModeChanged;
					}

					item.SelectionChanged += this.HandleSelectionChanged;
					item.IsReadOnly = parameter.ParameterDescription.IsReadOnly;
					item.Unit = parameter.ParameterDescription.Unit;
					item.IncrementValue = Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture);
					// Both branches are boxed to object so the conditional has one type and
					// Convert can accept any numeric type. A parameter without bounds gets the
					// whole double range.
					item.MinValue = Convert.ToDouble(parameter.ParameterDescription.HasBounds ? (object)parameter.ParameterDescription.MinValue : (object)double.MinValue, CultureInfo.InvariantCulture);
					item.MaxValue = Convert.ToDouble(parameter.ParameterDescription.HasBounds ? (object)parameter.ParameterDescription.MaxValue : (object)double.MaxValue, CultureInfo.InvariantCulture);
					item.Value = Convert.ToDouble(parameter.Value, CultureInfo.InvariantCulture);

					// Only Double parameters with a unit get a precision formatter. The name
					// "Timeout" is checked first, then the HighPrecission flag; the masked test
					// holds whatever other attribute bits are set. Example: a Double with a unit
					// and HighPrecission|other gets the relative formatter, and an integer with a
					// unit gets normalFormatter.
					if (parameter.ParameterDescription.HasUnit && parameter.ParameterDescription.ValueType == typeof(Double))
					{
						if (parameter.Name.Equals("Timeout"))
						{
							item.RelativePrecision = false;
							item.Formatter = new TimeoutNumberFormatter();
						}
						else if ((parameter.ParameterDescription.Attributes & ParameterAttributes.HighPrecission) == ParameterAttributes.HighPrecission)
						{
							item.RelativePrecision = true;
							item.Formatter = relativePrecisionFormatter;
						}
						else
						{
							item.RelativePrecision = false;
							item.Formatter = absolutePrecisionFormatter;
						}
					}
					else
					{
						item.Formatter = normalFormatter;
					}

					this.parameterList.AddItem(item);
				}
			}
		}

		/// <summary>
		/// Builds X, Y and Z rows whose tags are the strings that
		/// HandleTeachableParamEditModeChanged maps to axes. Their limits come from the arm model
		/// in SI, with a step of 0.0001, and their DataObject is the teach point unit, not a
		/// parameter.
		/// </summary>
		private void CreateTeachPointView()
		{
			if (this.ScreenModel != null)
			{
				this.parameterList.SuspendUpdates();

				var formatter = new AbsolutePrecisionNumberFormatter();
				var item = new NumericListViewItem();
				item.Formatter = formatter;
				// All three rows share one formatter instance.
				item.SlowMode = true;

				item.DataObject = this.ScreenModel.TeachPointUnit;
				item.Caption = string.Format(CultureInfo.InvariantCulture, TerminalResources.FieldName_Position, "X");
				item.Tag = "xPosition";
				item.MinValue = this.ScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.X).ValueSI;
				item.MaxValue = this.ScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.X).ValueSI;
				item.IncrementValue = 0.0001;
				item.Unit = this.ScreenModel.TeachPointUnit;
				item.Value = this.ScreenModel.TeachPoint.X;
				item.EditModeChanged += this.HandleTeachableParamEditModeChanged;
				item.ValueChanged += this.HandleTeachableParamChanged;
				item.IsReadOnly = !this.ScreenModel.CanBeEdited;
				this.parameterList.AddItem(item);

				item = new NumericListViewItem();
				item.Formatter = formatter;
				item.SlowMode = true;

				item.DataObject = this.ScreenModel.TeachPointUnit;
				item.Caption = string.Format(CultureInfo.InvariantCulture, TerminalResources.FieldName_Position, "Y");
				item.Tag = "yPosition";
				item.MinValue = this.ScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Y).ValueSI;
				item.MaxValue = this.ScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Y).ValueSI;
				item.IncrementValue = 0.0001;
				item.Unit = this.ScreenModel.TeachPointUnit;
				item.Value = this.ScreenModel.TeachPoint.Y;
				item.EditModeChanged += this.HandleTeachableParamEditModeChanged;
				item.ValueChanged += this.HandleTeachableParamChanged;
				item.IsReadOnly = !this.ScreenModel.CanBeEdited;
				this.parameterList.AddItem(item);

				item = new NumericListViewItem();
				item.Formatter = formatter;
				item.SlowMode = true;

				item.DataObject = this.ScreenModel.TeachPointUnit;
				item.Caption = string.Format(CultureInfo.InvariantCulture, TerminalResources.FieldName_Position, "Z");
				item.Tag = "zPosition";
				item.MinValue = this.ScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Z).ValueSI;
				item.MaxValue = this.ScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Z).ValueSI;
				item.IncrementValue = 0.0001;
				item.Unit = this.ScreenModel.TeachPointUnit;
				item.Value = 0;
				item.EditModeChanged += this.HandleTeachableParamEditModeChanged;
				item.ValueChanged += this.HandleTeachableParamChanged;
				item.IsReadOnly = !this.ScreenModel.CanBeEdited;
				this.parameterList.AddItem(item);

				// The selection is cleared, so no row is active after the rows are built.
				this.parameterList.SelectedIndex = -1;

				this.parameterList.ResumeUpdates(true);
			}
		}

		private void UpdateTeachPointView()
		{
			if (this.ScreenModel != null)
			{
				// A snapshot array allows indexing; it needs at least three rows, in the X, Y, Z
				// order that CreateTeachPointView adds them.
				var items = this.parameterList.Items.ToArray();

				this.parameterList.SuspendUpdates();

				// A row that is not numeric is skipped rather than updated.
				var item = items[0] as NumericListViewItem;

				if (item != null)
				{
					item.Value = this.ScreenModel.TeachPoint.X;
					item.IsReadOnly = !this.ScreenModel.CanBeEdited;
				}
				item = items[1] as NumericListViewItem;

				if (item != null)
				{
					item.Value = this.ScreenModel.TeachPoint.Y;
					item.IsReadOnly = !this.ScreenModel.CanBeEdited;
				}
				item = items[2] as NumericListViewItem;

				if (item != null)
				{
					item.Value = this.ScreenModel.TeachPoint.Z;
					item.IsReadOnly = !this.ScreenModel.CanBeEdited;
				}

				this.parameterList.ResumeUpdates(true);
			}
		}

		#endregion

		#region GUI events

		private void HandleSelectionChanged(object sender, EventArgs e)
		{
			var item = sender as FormattedListViewItem;

			// Only selections reach the model, not deselections, and rows without a DataObject are
			// ignored.
			if (item != null && item.IsSelected)
			{
				if (item.DataObject != null)
				{
					this.ScreenModel.SelectedItem = item.DataObject;
				}
			}
		}

		/// <summary>
		/// Only changes made during an active edit move the arm. The value is written into the
		/// component of the new vector that matches the edit axis.
		/// </summary>
		private void HandleTeachableParamChanged(object sender, EventArgs e)
		{
			var item = sender as NumericListViewItem;

			if (item != null && item.IsEditing)
			{
				var position = this.ScreenModel.TeachPoint;
				var editAxis = this.ScreenModel.InEditingPositionAxis;

				// Example: editing Y with a teach point of (0.1, 0.2, 0.3) and a row value of 0.25
				// gives (0.1, 0.25, 0.3). An axis other than X, Y or Z leaves the point unchanged,
				// but it is still stored and the arm is still moved.
				if (editAxis == RobotAxis.X)
				{
					// The value is given the SI unit of the teach point unit, which matches the SI
					// axis limits set on the rows.
					position = new Vector(item.Value, position.Y, position.Z, this.ScreenModel.TeachPointUnit.SIUnit);
				}
				else if (editAxis == RobotAxis.Y)
				{
					position = new Vector(position.X, item.Value, position.Z, this.ScreenModel.TeachPointUnit.SIUnit);
				}
				else if (editAxis == RobotAxis.Z)
				{
					position = new Vector(position.X, position.Y, item.Value, this.ScreenModel.TeachPointUnit.SIUnit);
				}

				// MoveRobotArm takes no arguments, so the new point has to be stored before it is
				// called.
				this.ScreenModel.TeachPoint = position;
				this.ScreenModel.MoveRobotArm();
			}
		}

		private void HandleParamEditModeChanged(object sender, EditModeEventArgs e)
		{
			var item = sender as NumericListViewItem;

			if (item != null)
			{
				// Rows that use this handler are built by ViewAddParameter, which puts the
				// IParameter in DataObject.
				var parameter = (IParameter)item.DataObject;

				if (item.IsEditing)
				{
					// IsInEditMode follows the row's editing state in both directions.
					this.ScreenModel.IsInEditMode = true;
				}
				else
				{
					this.ScreenModel.IsInEditMode = false;

					// Leaving edit mode saves the current value unless the edit was cancelled.
					if (e.Reason != EditModeChangeReason.CancelEdit)
					{
						this.ScreenModel.SaveChangedParameter(parameter.Name, item.Value);
					}
				}
			}
		}

		private void HandleTeachableParamEditModeChanged(object sender, EditModeEventArgs e)
		{
			var item = sender as NumericListViewItem;

			if (item != null)
			{
				if (item.IsEditing)
				{
					// The edit axis follows the row that started it; other rows count as X.
					var tag = item.Tag as string;
					// The axis is set before StartEditingPosition, so the model knows the axis
					// when the edit starts.
					this.ScreenModel.InEditingPositionAxis = tag == "yPosition" ? RobotAxis.Y : (tag == "zPosition" ? RobotAxis.Z : RobotAxis.X);
					this.ScreenModel.StartEditingPosition();
				}
				else
				{
					if (e.Reason == EditModeChangeReason.CancelEdit)
					{
						// A cancelled edit ends the position edit with false and does not save.
						this.ScreenModel.EndEditingPosition(false);
					}
					else
					{
						this.ScreenModel.EndEditingPosition(true);
						// A boundary row holds its parameter: its value is stored as the other parameters' are.
						var parameter = item.DataObject as IParameter;
						// Teach-point rows carry a unit and not an IParameter, so their edits end
						// without a parameter save.
						if (parameter != null)
						{
							this.ScreenModel.SaveChangedParameter(parameter.Name, item.Value);
						}
					}
				}
			}
		}

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Child components are disposed only on an explicit Dispose, not during finalization.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout properties come from the resource file through ApplyResources, and the designer
		/// fonts are replaced in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(ConfigureCollisionAvoidanceSystemScreenView));

			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.parameterList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
			this.titledLabel = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
			this.infoTextLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.Name = "pictureBox";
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
			// titledLabel
			// 
			this.titledLabel.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.titledLabel, "titledLabel");
			this.titledLabel.DrawLine = true;
			this.titledLabel.Name = "titledLabel";
			this.titledLabel.TabStop = false;
			this.titledLabel.TextMargin = 3;
			this.titledLabel.Title = "";
			// 
			// infoTextLabel
			// 
			resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
			this.infoTextLabel.Name = "infoTextLabel";
			// 
			// ConfigureCollisionAvoidanceSystemScreenView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.infoTextLabel);
			this.Controls.Add(this.titledLabel);
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.parameterList);
			this.Name = "ConfigureCollisionAvoidanceSystemScreenView";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
	}
}
