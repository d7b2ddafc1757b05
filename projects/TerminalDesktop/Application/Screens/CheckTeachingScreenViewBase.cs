/*
 * Shows a teaching-check screen made of an info text label, a titled label, a picture and a
 * three-row list of X, Y and Z teach-point coordinates. The view reacts to the model's
 * property-change notifications by name: "InfoText", "TitleText", "TeachPoint" and "TeachPicture".
 * On the first "TeachPoint" notification the list is still empty, so the rows are built with
 * limits taken from the robot arm model. Later notifications only write new values into the
 * existing rows by position, and every row is kept read-only.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.LocalTerminal.Application.Utilities;
	using Telbezo.Palplus.LocalTerminal.CustomControls;

	using Resources;

	/// <summary>
	/// A base class for the parkstation teach screen.
	/// </summary>
	public class CheckTeachingScreenViewBase : ApplicationScreenViewBase
	{
		private IContainer components;
		private Label infoTextLabel;
		private FormattedListView parameterList;
		private PictureBox pictureBox1;
		private TitledLabel titledLabel1;

		/// <summary>
		/// Initializes a new instance of the <see cref="CheckTeachingScreenViewBase"/> class.
		/// </summary>
		public CheckTeachingScreenViewBase()
		{
			// InitializeComponent must run first, because the font settings below dereference the
			// controls it creates.
			this.InitializeComponent();

			UseScreenControlNavigation = false;

			// These assignments replace the Tahoma 10pt caption font that InitializeComponent sets
			// on the list.
			parameterList.Font = DefaultFontRegular;
			parameterList.CaptionFont = DefaultFontRegular;

			titledLabel1.Font = SmallDefaultFontRegular;
			infoTextLabel.Font = DefaultFontRegular;
			infoTextLabel.UseCompatibleTextRendering = true;
		}

		/// <summary>
		/// Gets the teach park screen model.
		/// </summary>
		/// <value>
		/// The teach park screen model instance.
		/// </value>
		public CheckTeachingScreenModelBase CheckTeachingScreenModel
		{
			get
			{
				// Yields null when ScreenModel is not a CheckTeachingScreenModelBase; the
				// teach-point methods test for that before they touch the model.
				return this.ScreenModel as CheckTeachingScreenModelBase;
			}
		}

		/// <summary>
		/// Handles the <see cref="Telbezo.Palplus.LocalTerminal.UIFramework.IScreenModel.PropertyChanged"/> event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		protected override void HandlePropertyChanged(
			object sender,
			PropertyChangedEventArgs e)
		{
			// Names are compared exactly and case-sensitively, and any other property name is
			// ignored.
			if (e.PropertyName.Equals("InfoText"))
			{
				this.infoTextLabel.Text = this.CheckTeachingScreenModel.InfoText;
			}
			else if (e.PropertyName.Equals("TitleText"))
			{
				// The single "TitleText" notification refreshes both the title and the description
				// line.
				titledLabel1.Title = this.CheckTeachingScreenModel.Title;
				titledLabel1.Text = this.CheckTeachingScreenModel.TitleDescription;
			}
			else if (e.PropertyName.Equals("TeachPoint"))
			{
				// An empty list means the rows were never built, so the first notification creates
				// them and every later one only updates the values.
				if (parameterList.Count == 0)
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
				var image = this.CheckTeachingScreenModel.TeachingImage;
				// A null image leaves whatever picture was shown before in place.
				if (image != null)
				{
					pictureBox1.Image = image;
				}
			}
		}

		/// <summary>
		/// Releases the resources used by the screen.
		/// </summary>
		/// <param name="disposing">
		/// <c>true</c> to release managed and unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void CreateTeachPointView()
		{
			if (this.CheckTeachingScreenModel != null)
			{
				// The three additions are bracketed by SuspendUpdates and ResumeUpdates(true) so
				// the list is updated once at the end instead of after each row.
				parameterList.SuspendUpdates();
				// One formatter instance is shared by all three coordinate rows.
				var formatter = new AbsolutePrecisionNumberFormatter();

				// Workplace X
				var workplacePositionXItem = new NumericListViewItem()
				{
					Formatter = formatter,
					SlowMode = true,
					DataObject = this.CheckTeachingScreenModel.TeachPointUnit,
					Caption = string.Format(
						System.Globalization.CultureInfo.InvariantCulture,
						TerminalResources.FieldName_Position,
						"X"),
					Tag = "xPosition",
					MinValue = this.CheckTeachingScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.X).ValueSI,
					MaxValue = this.CheckTeachingScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.X).ValueSI,
					IncrementValue = 0.0001,
					Unit = this.CheckTeachingScreenModel.TeachPointUnit,
					Value = this.CheckTeachingScreenModel.TeachPoint.X
				};
				workplacePositionXItem.EditModeChanged +=
					this.HandlePositionEdited;
				workplacePositionXItem.ValueChanged +=
					this.HandlePositionChanged;
				// Each row is bounded by the arm's lower and upper axis limits in SI units and
				// steps by 0.0001, but it is set read-only, so the values only display the model's
				// teach point.
				workplacePositionXItem.IsReadOnly = true;
				parameterList.AddItem(workplacePositionXItem);

				// Workplace Y
				var workplacePositionYItem = new NumericListViewItem()
				{
					Formatter = formatter,
					SlowMode = true,
					DataObject = this.CheckTeachingScreenModel.TeachPointUnit,
					Caption = string.Format(
						System.Globalization.CultureInfo.InvariantCulture,
						TerminalResources.FieldName_Position,
						"Y"),
					Tag = "yPosition",
					MinValue = this.CheckTeachingScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Y).ValueSI,
					MaxValue = this.CheckTeachingScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Y).ValueSI,
					IncrementValue = 0.0001,
					Unit = this.CheckTeachingScreenModel.TeachPointUnit,
					Value = this.CheckTeachingScreenModel.TeachPoint.Y
				};
				workplacePositionYItem.EditModeChanged +=
					this.HandlePositionEdited;
				workplacePositionYItem.ValueChanged +=
					this.HandlePositionChanged;
				workplacePositionYItem.IsReadOnly = true;
				parameterList.AddItem(workplacePositionYItem);

				// Workplace Z
				var workplacePositionZItem = new NumericListViewItem()
				{
					Formatter = formatter,
					SlowMode = true,
					DataObject = this.CheckTeachingScreenModel.TeachPointUnit,
					Caption = string.Format(
						System.Globalization.CultureInfo.InvariantCulture,
						TerminalResources.FieldName_Position,
						"Z"),
					Tag = "zPosition",
					MinValue = this.CheckTeachingScreenModel.RobotArmModel.GetLowerAxisLimit(RobotAxis.Z).ValueSI,
					MaxValue = this.CheckTeachingScreenModel.RobotArmModel.GetUpperAxisLimit(RobotAxis.Z).ValueSI,
					IncrementValue = 0.0001,
					Unit = this.CheckTeachingScreenModel.TeachPointUnit,
					Value = this.CheckTeachingScreenModel.TeachPoint.Z
				};
				workplacePositionZItem.EditModeChanged +=
					this.HandlePositionEdited;
				workplacePositionZItem.ValueChanged +=
					this.HandlePositionChanged;
				workplacePositionZItem.IsReadOnly = true;
				parameterList.AddItem(workplacePositionZItem);

				// Selects the first row, which is X because rows are added in X, Y, Z order.
				parameterList.SelectedIndex = 0;
				parameterList.ResumeUpdates(true);
			}
		}

        private void UpdateTeachPointView()
        {
            if (this.CheckTeachingScreenModel != null)
            {
                // The rows are read back by index 0, 1 and 2, which relies on CreateTeachPointView
                // having added X, Y and Z in that order, and requires at least three items to be
                // present.
                var formattedListViewItems = parameterList.Items.ToArray();

                parameterList.SuspendUpdates();

                // Workplace X
                var workplacePositionXItem = formattedListViewItems[0] as NumericListViewItem;
                // The as-cast gives null for a row that is not a NumericListViewItem, and such a
                // row is skipped rather than updated.
                if (workplacePositionXItem != null)
                {
                    workplacePositionXItem.Value = this.CheckTeachingScreenModel.TeachPoint.X;
                    // Read-only is set again on each update so the rows stay non-editable after a
                    // refresh.
                    workplacePositionXItem.IsReadOnly = true;
                }

                // Workplace Y
                var workplacePositionYItem = formattedListViewItems[1] as NumericListViewItem;
                if (workplacePositionYItem != null)
                {
                    workplacePositionYItem.Value = this.CheckTeachingScreenModel.TeachPoint.Y;
                    workplacePositionYItem.IsReadOnly = true;
                }

                // Workplace Z
                var workplacePositionZItem = formattedListViewItems[2] as NumericListViewItem;
                if (workplacePositionZItem != null)
                {
                    workplacePositionZItem.Value = this.CheckTeachingScreenModel.TeachPoint.Z;
                    workplacePositionZItem.IsReadOnly = true;
                }
                parameterList.ResumeUpdates(true);
            }
        }

		private void HandlePositionChanged(object sender, EventArgs e)
		{
		}

		private void HandlePositionEdited(object sender, EditModeEventArgs e)
		{
		}

		/// <summary>
		/// Creates the four child controls and applies their layout and text from the resources of
		/// ParkstationTeachScreenView. The controls are added in the order titled label, picture,
		/// info label, then list.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(ParkstationTeachScreenView));
			this.infoTextLabel = new Label();
			this.pictureBox1 = new PictureBox();
			this.parameterList = new FormattedListView();
			this.titledLabel1 = new TitledLabel();
			this.SuspendLayout();

			// infoTextLabel
			resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
			this.infoTextLabel.Name = "infoTextLabel";

			// pictureBox1
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";

			// parameterList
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

			// titledLabel1
			this.titledLabel1.BackColor = SystemColors.Window;
			resources.ApplyResources(this.titledLabel1, "titledLabel1");
			this.titledLabel1.DrawLine = true;
			this.titledLabel1.Name = "titledLabel1";
			this.titledLabel1.TabStop = false;
			this.titledLabel1.TextMargin = 3;
			this.titledLabel1.Title = "";

			// screen
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(this.titledLabel1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.infoTextLabel);
			this.Controls.Add(this.parameterList);
			this.Name = "ParkstationTeachScreenView";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
	}
}
