using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using NLog;
using System.Diagnostics.CodeAnalysis;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens {
  /// <summary>
  /// View for displaying incomplete Module screen
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public partial class IncompleteModuleScreenView : ApplicationScreenViewBase {
    private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.IncompleteModuleScreenView");

    /// <summary>
    /// Initialize new instance of the IncompleteModuleScreenView class.
    /// </summary>
    public IncompleteModuleScreenView() {
      InitializeComponent();
      UseScreenControlNavigation = false;

      label1.Font = DefaultFontRegular;
      infoTextLabel.Font = DefaultFontRegular;
      deviceFunctionsList.Font = DefaultFontRegular;

      label1.UseCompatibleTextRendering = true;
      infoTextLabel.UseCompatibleTextRendering = true;
    }

    /// <summary>
    /// Gets incomplete module screen model.
    /// </summary>
    public IncompleteModuleScreenModel IncompleteModuleScreenModel {
      get {
        return ScreenModel as IncompleteModuleScreenModel;
      }
    }

    /// <summary>
    /// The event handler for the SelectionChanged Event.
    /// </summary>
    /// <param name="sender">Event sendere</param>
    /// <param name="e">Event arguments</param>
    private void HandleSelectionChanged(object sender, System.EventArgs e) {
      FormattedListViewItem selectedItem = sender as FormattedListViewItem;
      if (selectedItem != null) {
        var selectedDeviceFunction = (KeyValuePair<string, MachineObjectReference>)(selectedItem.DataObject);
        IncompleteModuleScreenModel.SelectedDeviceFunction = selectedDeviceFunction;
      }
    }

    /// <summary>
    /// Handles the property changed event of the screen model.
    /// </summary>
    /// <param name="sender">Sender of the event, the screen model.</param>
    /// <param name="e">Event data, holding the name of the changed property.</param>
    protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
      if (e.PropertyName.Equals(IncompleteModuleScreenModel.DeviceFunctionsListChanged)) {
        deviceFunctionsList.SuspendUpdates();
        infoTextLabel.Text = IncompleteModuleScreenModel.InfoText;
        deviceFunctionsList.Clear();

        int numberOfItem = 0;

        foreach (KeyValuePair<string, MachineObjectReference> missingDeviceFunction in IncompleteModuleScreenModel.DeviceFunctionsList) {
          var itemForDeviceAssignment = new EnumListViewItem();
          itemForDeviceAssignment.DataObject = missingDeviceFunction;
          itemForDeviceAssignment.Caption = Application.Utilities.FormattingHelper.TrimString(missingDeviceFunction.Key, 20);
          itemForDeviceAssignment.IsReadOnly = !IncompleteModuleScreenModel.CanBeEdited;
          itemForDeviceAssignment.EditModeChanged += HandleDeviceAssignmentEdited;
          itemForDeviceAssignment.SelectionChanged += HandleSelectionChanged;
          foreach (MachineObjectReference candidate in IncompleteModuleScreenModel.GetCandidatesForDeviceFunction(missingDeviceFunction.Key).ToList()) {
            itemForDeviceAssignment.AddOption(candidate, candidate.ObjectName);
          }

          itemForDeviceAssignment.SelectedValue = missingDeviceFunction.Value;
          deviceFunctionsList.AddItem(itemForDeviceAssignment);

          if (missingDeviceFunction.Key == IncompleteModuleScreenModel.SelectedDeviceFunction.Key) {
            deviceFunctionsList.SelectedIndex = numberOfItem;
          }

          numberOfItem++;
        }

        deviceFunctionsList.ResumeUpdates(true);
      } else if (e.PropertyName.Equals(IncompleteModuleScreenModel.CanBeEditedChanged)) {
        deviceFunctionsList.SuspendUpdates();
        infoTextLabel.Text = IncompleteModuleScreenModel.InfoText;

        int numberOfItem = 0;
        foreach (FormattedListViewItem item in deviceFunctionsList.Items) {
          var missingDeviceFunction = (KeyValuePair<string, MachineObjectReference>)(item.DataObject);
          item.IsReadOnly = !IncompleteModuleScreenModel.CanBeEdited;
          if (missingDeviceFunction.Key == IncompleteModuleScreenModel.SelectedDeviceFunction.Key) {
            deviceFunctionsList.SelectedIndex = numberOfItem;
          }

          numberOfItem++;
        }

        deviceFunctionsList.ResumeUpdates(true);
      } else if (e.PropertyName.Equals(IncompleteModuleScreenModel.InfoTextChanged)) {
        infoTextLabel.Text = IncompleteModuleScreenModel.InfoText;
      } else if (e.PropertyName.Equals(IncompleteModuleScreenModel.HelpTextChanged)) {
        label1.Text = IncompleteModuleScreenModel.HelpText;
      }
    }

    /// <summary>
    /// Event handler for changes in the device assignment of a device function.
    /// </summary>
    /// <param name="sender">Device assignment item</param>
    /// <param name="e">Unused event args</param>
    private void HandleDeviceAssignmentEdited(object sender, System.EventArgs e) {
      EnumListViewItem itemForDeviceAssignment = sender as EnumListViewItem;
      if (itemForDeviceAssignment != null) {
        if (itemForDeviceAssignment.IsEditing == false) {
          var missingDeviceFunction = (KeyValuePair<string, MachineObjectReference>)itemForDeviceAssignment.DataObject;
          var selectedDeviceAssignment = itemForDeviceAssignment.SelectedValue as MachineObjectReference;

          if (selectedDeviceAssignment != null) {
            IncompleteModuleScreenModel.SetReplacementForDeviceFunction(missingDeviceFunction.Key, selectedDeviceAssignment);
          }

          IncompleteModuleScreenModel.IsInEditMode = false;
        } else {
          IncompleteModuleScreenModel.IsInEditMode = true;
        }
      }
    }

    #region Component Designer generated code
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }

      base.Dispose(disposing);
    }
    #region Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "generated code")]
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "generated code")]
    private void InitializeComponent() {
      this.infoTextLabel = new System.Windows.Forms.Label();
      this.deviceFunctionsList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // infoTextLabel
      // 
      this.infoTextLabel.Location = new System.Drawing.Point(3, 3);
      this.infoTextLabel.Name = "infoTextLabel";
      this.infoTextLabel.Size = new System.Drawing.Size(234, 41);
      this.infoTextLabel.Text = "label1";
      // 
      // deviceFunctionsList
      // 
      this.deviceFunctionsList.BackColor = System.Drawing.SystemColors.Window;
      this.deviceFunctionsList.DrawGrid = true;
      this.deviceFunctionsList.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
      this.deviceFunctionsList.ItemHeight = 24;
      this.deviceFunctionsList.Location = new System.Drawing.Point(0, 48);
      this.deviceFunctionsList.Name = "deviceFunctionsList";
      this.deviceFunctionsList.SelectedColor = System.Drawing.Color.LightBlue;
      this.deviceFunctionsList.ShowTopSeparator = true;
      this.deviceFunctionsList.Size = new System.Drawing.Size(240, 146);
      this.deviceFunctionsList.TabIndex = 1;
      this.deviceFunctionsList.Text = "formattedListView1";
      this.deviceFunctionsList.TextMargin = 5;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(3, 197);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(234, 70);
      this.label1.Text = "helpText";
      // 
      // IncompleteModuleScreenView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.deviceFunctionsList);
      this.Controls.Add(this.infoTextLabel);
      this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
      this.Name = "IncompleteModuleScreenView";
      this.Size = new System.Drawing.Size(240, 270);
      this.ResumeLayout(false);
    }
    #endregion
    private System.Windows.Forms.Label infoTextLabel;
    private FormattedListView deviceFunctionsList;
    private System.Windows.Forms.Label label1;
    #endregion
  }
}
