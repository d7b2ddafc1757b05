/*
 * Shows the agitator setup parameters in a Windows Forms screen and lets the user edit them
 * through the `SetupAgitatorScreenModel` held in `ScreenModel`. The model's property-change
 * notifications drive the view. "Parameters" rebuilds the whole list, and other property names
 * refresh the labels or image, reapply read-only state, or cancel a running edit.
 * `CreateParameterView` turns each parameter into a choice item (machine object references and
 * enumerations) or a numeric item (double or int), and restores the previous selection by caption.
 * The edit handlers report edit state through the model's `IsInEditMode` and pass finished values
 * back through `SaveChangedParameter`.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.LocalTerminal.Application.Main;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// Screen to Setup the Agitator parameters. Shows the list of parameters of the Agitator.
	/// <para>Expected type of <see cref="IScreen.ScreenModel"/> is <see cref="SetupAgitatorScreenModel"/></para>
	/// </summary>
	public class SetupAgitatorScreenView : ApplicationScreenViewBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SetupAgitatorScreenView()
		{
			InitializeComponent();
			UseScreenControlNavigation = false;
			// These fonts are assigned after `InitializeComponent`, so they replace the designer's
			// values, including the fixed Tahoma caption font set there.
			infoTextLabel.Font = DefaultFontRegular;
			titledLabel1.Font = SmallDefaultFontRegular;
			parameterList.CaptionFont = DefaultFontRegular;
			parameterList.Font = DefaultFontRegular;
			infoTextLabel.UseCompatibleTextRendering = true;
		}


		/// <summary>
		/// The model of this screen.
		/// </summary>
		public SetupAgitatorScreenModel SetupModulesScreenModel => ScreenModel as SetupAgitatorScreenModel;

		/// <inheritdoc />
		protected override void HandlePropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			// Property names are matched as exact strings, so a renamed model property silently
			// stops updating its part of the view.
			if (e.PropertyName.Equals("InfoText")) {
				infoTextLabel.Text = SetupModulesScreenModel.InfoText;
			} else if (e.PropertyName.Equals("CanBeEdited")) {
				// Toggling edit rights rewrites every item; items whose description marks them
				// read-only stay read-only when editing is allowed.
				foreach (var item in parameterList.Items) {
					// The cast holds for items built by `CreateParameterView`, which sets every
					// item's `DataObject` to its `IParameter`.
					item.IsReadOnly = !SetupModulesScreenModel.CanBeEdited || ((IParameter)item.DataObject).ParameterDescription.IsReadOnly;
				}
				// After the edit rights change, the selection always moves to the first row,
				// whatever was selected before.
				if (parameterList.Count > 0) {
					parameterList.SelectedIndex = 0;
				}
			} else if (e.PropertyName.Equals("ParameterEdit")) {
				// Only a numeric item that is being edited is cancelled; choice items and items
				// not in edit mode are left alone.
				var item = parameterList.SelectedItem as NumericListViewItem;
				if (item != null && item.IsEditing) {
					item.CancelEdit();
				}
			} else if (e.PropertyName.Equals("TitleText")) {
				titledLabel1.Title = SetupModulesScreenModel.Title;
				titledLabel1.Text = SetupModulesScreenModel.TitleDescription;
			} else if (e.PropertyName.Equals("Image")) {
				pictureBox1.Image = SetupModulesScreenModel.Image;
			} else if (e.PropertyName.Equals("Parameters")) {
				CreateParameterView();
			}
		}

		/// <summary>
		/// Creates the parameter view.
		/// </summary>
		private void CreateParameterView ()
		{
			// The caption is read before the list is cleared so the same row can be found again
			// after the rebuild.
			string selectedItem = null;
			if (parameterList.SelectedItem != null) {
				selectedItem = parameterList.SelectedItem.Caption;
			}
			if (SetupModulesScreenModel == null) {
				return;
			}

			// Updates stay suspended while the list is cleared and refilled, and are resumed only
			// once the selection has been set.
			parameterList.SuspendUpdates();
			parameterList.Clear();

			// One instance of each formatter is shared by all numeric items created in this
			// rebuild.
			RelativePrecisionNumberFormatter relativeFormatter = new RelativePrecisionNumberFormatter();
			AbsolutePrecisionNumberFormatter absoluteFormatter = new AbsolutePrecisionNumberFormatter();
			NumberFormatter defaultFormatter = new NumberFormatter();

			// Parameters whose value type is not a machine object reference, an enumeration,
			// double or int get no row.
			foreach (IParameter param in SetupModulesScreenModel.Parameters) {
				// handling for machine object parameters
				if (param.ParameterDescription.ValueType == typeof(MachineObjectReference)) {
					EnumListViewItem item = new EnumListViewItem();
					item.DataObject = param;
					item.Caption = SetupModulesScreenModel.GetParameterDisplayName(param);
					// Unlike plain enumeration items, machine-object items also hand
					// `SelectionChanged` to the same handler, which saves whenever the item is not
					// editing.
					item.EditModeChanged += HandleEnumParameterEdited;
					item.SelectionChanged += HandleEnumParameterEdited;
					// Gives the same result as the enumeration branch: read-only unless editing is
					// allowed and the description permits changes.
					item.IsReadOnly = SetupModulesScreenModel.CanBeEdited ? param.ParameterDescription.IsReadOnly : true;

					// The "None" option carries a null value and is added first, so it heads the
					// choice list.
					if (param.ParameterDescription.EnumValues.IsNoneAllowed) {
						item.AddOption(null, "None");
					}

					var matchingObjects = SetupModulesScreenModel.GetMatchingMachineObjects((Parameter<MachineObjectReference>)param);
					// Candidates come from the model and are shown sorted by object name.
					foreach (MachineObjectReference reference in matchingObjects.OrderBy(x => x.ObjectName)) {
						item.AddOption(reference, reference.ObjectName);
					}

					// The value is set only after all options exist, so it can be matched against
					// them.
					item.SelectedValue = param.Value;
					parameterList.AddItem(item);

				} // handling for an enumeration
				else if (param.ParameterDescription.IsEnumeration) {
					EnumListViewItem item = new EnumListViewItem();
					item.DataObject = param;
					item.Caption = SetupModulesScreenModel.GetParameterDisplayName(param);
					item.EditModeChanged += HandleEnumParameterEdited;
					item.IsReadOnly = !SetupModulesScreenModel.CanBeEdited || param.ParameterDescription.IsReadOnly;

					if (param.ParameterDescription.EnumValues.IsNoneAllowed) {
						item.AddOption(null, "None");
					}

					// Options keep the order of the description's enum values, unlike machine
					// objects, which are sorted.
					for (int i = 0; i < param.ParameterDescription.EnumValues.Count; i++) {
						item.AddOption(param.ParameterDescription.EnumValues.GetEnumValue(i), param.ParameterDescription.EnumValues.GetEnumOptionName(i));
					}

					item.SelectedValue = param.Value;
					parameterList.AddItem(item);
				} // handling for a double or int
				else if (param.ParameterDescription.ValueType == typeof(double) || param.ParameterDescription.ValueType == typeof(int)) {
					NumericListViewItem item = new NumericListViewItem();
					item.DataObject = param;
					item.Caption = SetupModulesScreenModel.GetParameterDisplayName(param);
					item.EditModeChanged += HandleNumericParameterEdited;
					item.IsReadOnly = !SetupModulesScreenModel.CanBeEdited || param.ParameterDescription.IsReadOnly;
					item.Unit = param.ParameterDescription.Unit;
					// Values are converted with the invariant culture, so the terminal's locale
					// does not affect parsing.
					item.IncrementValue = Convert.ToDouble(param.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture);
					// Without bounds the range is double.MinValue to double.MaxValue, so in
					// practice the item has no limit.
					item.MinValue = Convert.ToDouble(param.ParameterDescription.HasBounds ? param.ParameterDescription.MinValue : double.MinValue, CultureInfo.InvariantCulture);
					item.MaxValue = Convert.ToDouble(param.ParameterDescription.HasBounds ? param.ParameterDescription.MaxValue : double.MaxValue, CultureInfo.InvariantCulture);
					item.Value = Convert.ToDouble(param.Value, CultureInfo.InvariantCulture);
					// Formatter choice: a double with a unit that is flagged
					// `IsRelativeToVehicleWidth` uses relative precision; any other double with a
					// unit uses absolute precision; an int, or a double without a unit, uses the
					// default formatter and leaves `RelativePrecision` unset.
					if (param.ParameterDescription.HasUnit && param.ParameterDescription.ValueType == typeof(double)) {
						if ((param.ParameterDescription.Attributes & ParameterAttributes.IsRelativeToVehicleWidth) == ParameterAttributes.IsRelativeToVehicleWidth) {
							item.RelativePrecision = true;
							item.Formatter = relativeFormatter;
						} else {
							item.RelativePrecision = false;
							item.Formatter = absoluteFormatter;
						}
					} else {
						item.Formatter = defaultFormatter;
					}
					parameterList.AddItem(item);
				}
			}

			// Search the previous item entry in the new list.
			if (selectedItem != null) {
				// The first item with a matching caption wins. For example, if "Speed" was
				// selected and is now the fourth row, `itemIndex` ends at 3.
				var itemIndex = 0;
				bool itemFound = false;
				foreach (var item in parameterList.Items) {
					if (item.Caption == selectedItem) {
						itemFound = true;
						break;
					}
					itemIndex++;
				}
				// If it's there select it, otherwise jump to the top of the list.
				if (parameterList.Count > 0) {
					// If the old caption is gone the first row is selected, and an empty list gets
					// -1 (no selection).
					parameterList.SelectedIndex = itemFound ? itemIndex : 0;
				} else {
					parameterList.SelectedIndex = -1;
				}
			} else if (parameterList.Count > 0) {
				parameterList.SelectedIndex = 0;
			}

			parameterList.ResumeUpdates(true);
		}

		/// <summary>
		/// Handles the change of the parameter selection for the enumeration parameters.
		/// </summary>
		private void HandleEnumParameterEdited (object sender, EventArgs e)
		{
			// Enumeration and machine-object items both come here. The edit flag mirrors the
			// item's edit state, and a value is saved only when the item is not editing.
			var item = sender as EnumListViewItem;
			if (item != null) {
				SetupModulesScreenModel.IsInEditMode = item.IsEditing;
				if (!item.IsEditing) {
					IParameter param = (IParameter)item.DataObject;
					// The raw selected option value is saved; for a "None" choice that value is
					// null.
					SetupModulesScreenModel.SaveChangedParameter(param, item.SelectedValue);
				}
			}
		}

		/// <summary>
		/// Edit of the numeric parameters finished.
		/// </summary>
		private void HandleNumericParameterEdited (object sender, EditModeEventArgs e)
		{
			// Only numeric items are handled; any other sender is ignored.
			var item = sender as NumericListViewItem;
			if (item != null) {
				var param = (IParameter)item.DataObject;
				if (!item.IsEditing) {
					if (param.ParameterDescription.ValueType == typeof(int)) {
						// Convert.ToInt32 rounds to nearest, with halves going to even, so 2.5
						// becomes 2 and 3.5 becomes 4. Values outside the int range are clamped
						// first.
						int value = TerminalHelper.ToInt32Clamped(item.Value);
						// The edit flag is cleared before saving, so a list rebuild caused by the
						// save is no longer held back.
						SetupModulesScreenModel.IsInEditMode = false;
						SetupModulesScreenModel.SaveChangedParameter(param, value);
					} else if (param.ParameterDescription.ValueType == typeof(double)) {
						double value = item.Value;
						SetupModulesScreenModel.IsInEditMode = false;
						SetupModulesScreenModel.SaveChangedParameter(param, value);
					}
				} else {
					// Avoid that item is changed in background (while editing) when only displaying the parameter list (because of various data binding).
					if (param.ParameterDescription.ValueType == typeof(int) || param.ParameterDescription.ValueType == typeof(double)) {
						SetupModulesScreenModel.IsInEditMode = true;
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose (bool disposing)
		{
			// `components` is null unless the designer added container-owned components.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			// Layout, text and images for each control come from the screen's resource file under
			// the names given to `ApplyResources`.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupAgitatorScreenView));
			this.infoTextLabel = new System.Windows.Forms.Label();
			this.titledLabel1 = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
			this.parameterList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			//
			// infoTextLabel
			//
			resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
			this.infoTextLabel.Name = "infoTextLabel";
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
			// parameterList
			//
			this.parameterList.BackColor = System.Drawing.SystemColors.Window;
			// The constructor replaces this designer font with `DefaultFontRegular`.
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
			// pictureBox1
			//
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			//
			// SetupAgitatorScreenView
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			// Controls are added in this order, which sets their z-order and the order in which
			// docking is applied.
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.titledLabel1);
			this.Controls.Add(this.infoTextLabel);
			this.Controls.Add(this.parameterList);
			this.Name = "SetupAgitatorScreenView";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// These controls are created in `InitializeComponent` and must not be used before it runs.
		/// </summary>
		private Label infoTextLabel;
		private FormattedListView parameterList;
		private Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel titledLabel1;
		private System.Windows.Forms.PictureBox pictureBox1;
	}
}
