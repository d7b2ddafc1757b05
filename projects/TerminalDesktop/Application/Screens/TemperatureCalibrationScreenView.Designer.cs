using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using NLog;

using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  /// <summary>
  /// Screen view for the calibration of a temperature sensor.
  /// </summary>
  [CLSCompliant(false)]
  public partial class TemperatureCalibrationScreenView : ApplicationScreenViewBase
  {
    /// <summary>
    /// Logger for this class.
    /// </summary>
    private static readonly Logger logger = LogManager.GetLogger(typeof(TemperatureCalibrationScreenView).FullName);

    #region construction

    /// <summary>
    /// Default constructor.
    /// </summary>
    public TemperatureCalibrationScreenView()
    {
      InitializeComponent();

      UseScreenControlNavigation = false;

      infoTextLabel.Font = DefaultFontRegular;

      parameterList.Font = DefaultFontRegular;
      parameterList.CaptionFont = DefaultFontRegular;

      titledLabel.Font = SmallDefaultFontRegular;

      infoTextLabel.UseCompatibleTextRendering = true;
    }

    #endregion

    #region public 

    /// <summary>
    /// The screen model that is associated with this view.
    /// </summary>
    public TemperatureCalibrationScreenModel TemperatureCalibrationScreenModel
    {
      get
      {
        return ScreenModel as TemperatureCalibrationScreenModel;
      }
    }

    #endregion

    #region property changed handler
    /// <summary>
    /// Property changed handler, calls us, when a property of the presentation model changes.
    /// </summary>
    /// <param name="sender">Object that called us</param>
    /// <param name="e">Event arguments</param>
    protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      if (e.PropertyName.Equals(TemperatureCalibrationScreenModel.ActualTemperatureChanged))
      {
        ParameterList.SuspendUpdates();

        // WORKAROUND: change actual temperature of the listview item directly because of synchronization issues.
        var item = ParameterList.Items.FirstOrDefault(listItem => (listItem.DataObject as IParameter).Name == TemperatureCalibrationScreenModel.ActualTemperature) as NumericListViewItem;
        IParameter itemParameter = item.DataObject as IParameter;
        item.Caption = this.TemperatureCalibrationScreenModel.GetParameterDisplayName(itemParameter);
        item.Unit = itemParameter.ParameterDescription.Unit;
        item.Value = Convert.ToDouble(itemParameter.Value, CultureInfo.InvariantCulture);
        item.Invalidate();

        ParameterList.Update();
        ParameterList.ResumeUpdates(true);
      }
      else if (e.PropertyName.Equals("InfoText"))
      {
        // Change the information about the current activity and state of the machine.
        InfoTextLabel.Text = TemperatureCalibrationScreenModel.InfoText;
      }
      else if (e.PropertyName.Equals("TitleText"))
      {
        // Change title text.
        Title.Title = TemperatureCalibrationScreenModel.Title;
        Title.Text = TemperatureCalibrationScreenModel.TitleDescription;

      }
      else if (e.PropertyName.Equals(TemperatureCalibrationScreenModel.ParametersChanged))
      {
        // Recreate parameter view.
        CreateParameterView();
      }
      else if (e.PropertyName.Equals(TemperatureCalibrationScreenModel.HelpTextChanged))
      {
        // Change the help text.
        string helpText = this.TemperatureCalibrationScreenModel.HelpText;
        if (!HelpTextLabel.Text.Equals(helpText))
        {
          HelpTextLabel.BeginInvoke(new Action(() => HelpTextLabel.Text = helpText));
        }
      }
      else if (e.PropertyName.Equals("CanBeEdited"))
      {
        // After changing the edit mode, set new value for IsReadOnly property to all displayed items
        foreach (FormattedListViewItem item in this.parameterList.Items)
        {
          item.IsReadOnly = !this.TemperatureCalibrationScreenModel.CanBeEdited || ((IParameter)item.DataObject).ParameterDescription.IsReadOnly;
        }

        // If screen is rendered first time select and focus first item in list
        if (this.parameterList.Count > 0)
        {
          this.parameterList.SelectedIndex = 0;
        }
      }
      else if (e.PropertyName.Equals("ParameterEdit"))
      {
        // Cancel editing of the selected item.
        NumericListViewItem editItem = this.parameterList.SelectedItem as NumericListViewItem;
        if (editItem != null)
        {
          if (editItem.IsEditing)
          {
            // Cancel to edit and show to user last saved value.
            editItem.CancelEdit();
          }
        }
      }
    }

    /// <summary>
    /// Builds the parameter list from the given parameters.
    /// </summary>
    /// <param name="parameters">Parameters to display in a view.</param>
    protected void CreateParameterView(IEnumerable<IParameter> parameters)
    {

      if (this.TemperatureCalibrationScreenModel != null)
      {
        // Initializes formatters for later use.
        RelativePrecisionNumberFormatter relativeFormatter = new RelativePrecisionNumberFormatter();
        AbsolutePrecisionNumberFormatter absoluteFormatter = new AbsolutePrecisionNumberFormatter();
        NumberFormatter              numberFormatter       = new NumberFormatter();

        foreach (IParameter parameter in parameters)
        {
          bool isReadOnly = !this.TemperatureCalibrationScreenModel.CanBeEdited || parameter.ParameterDescription.IsReadOnly;
          NumericListViewItem item = new NumericListViewItem();
          item.DataObject = parameter;
          item.Caption = this.TemperatureCalibrationScreenModel.GetParameterDisplayName(parameter);
          item.EditModeChanged += HandleNumericParameterEdited;
          item.SelectionChanged += HandleSelectionChanged;
          item.IsReadOnly = isReadOnly;
          item.Unit = parameter.ParameterDescription.Unit;
          item.IncrementValue = Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture);
          item.MinValue = Convert.ToDouble(parameter.ParameterDescription.HasBounds ? parameter.ParameterDescription.MinValue : double.MinValue, CultureInfo.InvariantCulture);
          item.MaxValue = Convert.ToDouble(parameter.ParameterDescription.HasBounds ? parameter.ParameterDescription.MaxValue : double.MaxValue, CultureInfo.InvariantCulture);
          item.Value = Convert.ToDouble(parameter.Value, CultureInfo.InvariantCulture);
          if (parameter.ParameterDescription.HasUnit && parameter.ParameterDescription.ValueType == typeof(double))
          {
            if ((parameter.ParameterDescription.Attributes & ParameterAttributes.RelativePrecision) == ParameterAttributes.RelativePrecision)
            {
              item.RelativePrecision = true;
              item.Formatter = relativeFormatter;
            }
            else
            {
              item.RelativePrecision = false;
              item.Formatter = absoluteFormatter;
            }
          }
          else
          {
            item.Formatter = numberFormatter;
          }
          parameterList.AddItem(item);
        }
      }
    }

    /// <summary>
    /// Actions to perform when displaying the screen.
    /// </summary>
    protected virtual void CreateView()
    {
      // Create filtered list of parameters to create view out of it.
      var filter = this.TemperatureCalibrationScreenModel.ParameterFilter;
      var filteredList = this.TemperatureCalibrationScreenModel.Parameters.Where(p => filter.All(name => !name.Equals(p.Name)));
      this.CreateParameterView(filteredList);

    }

    /// <summary>
    /// Fill parameter list with controls and values.
    /// </summary>
    private void CreateParameterView()
    {
      string selectedCaption = (this.ParameterList.SelectedItem != null) ? this.ParameterList.SelectedItem.Caption : null;

      this.ParameterList.SuspendUpdates();
      this.ParameterList.Clear();
      // Show screen depending on draw mode (edit screen)
      this.CreateView();

      if (selectedCaption != null)
      {
        // Select same list entry as before re-creation of view
        int index = 0;
        bool found = false;
        foreach (FormattedListViewItem item in this.ParameterList.Items)
        {
          if (item.Caption == selectedCaption)
          {
            found = true;
            break;
          }
          else
          {
            index++;
          }
        }
        if (this.ParameterList.Count > 0)
        {
          this.ParameterList.SelectedIndex = found ? index : 0;
        }
        else
        {
          this.ParameterList.SelectedIndex = -1;
        }
      }
      else
      {
        // Select next list entry if previously selected entry disappeared (maybe caused by user permission)
        if (this.ParameterList.Count > 0)
        {
          this.ParameterList.SelectedIndex = 0;
        }
      }

      this.ParameterList.ResumeUpdates(true);
    }

    /// <summary>
    /// Handler for change of selected listview item. Triggered whnen user changes the selection.
    /// </summary>
    /// <param name="sender">Null for this event (no source control).</param>
    /// <param name="e">Null for this event (no arguments).</param>
    protected void HandleSelectionChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Handler when edit of numeric parameter is done to start the edit in edit mode if not running.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="Telbezo.Palplus.LocalTerminal.CustomControls.EditModeEventArgs"/> instance containing the event data.</param>
    private void HandleNumericParameterEdited(object sender, EditModeEventArgs e)
    {
      NumericListViewItem listViewItem = sender as NumericListViewItem;
      if (listViewItem != null)
      {
        IParameter parameter =(IParameter)listViewItem.DataObject;
        if (listViewItem.IsEditing == false)
        {
          if (parameter.ParameterDescription.ValueType == typeof(int))
          {
            int intVal = TerminalHelper.ToInt32Clamped(listViewItem.Value);
            this.TemperatureCalibrationScreenModel.IsInEditMode = false;
            this.TemperatureCalibrationScreenModel.SaveChangedParameter(parameter.Name, intVal);
          }
          else if (parameter.ParameterDescription.ValueType == typeof(double))
          {
            double  floatVal = listViewItem.Value;
            this.TemperatureCalibrationScreenModel.IsInEditMode = false;
            this.TemperatureCalibrationScreenModel.SaveChangedParameter(parameter.Name, floatVal);
          }
        }
        else
        {
          // Activate edit mode of numeric item when a number is edited.
          if (parameter.ParameterDescription.ValueType == typeof(int) ||
             parameter.ParameterDescription.ValueType == typeof(double))
          {
            this.TemperatureCalibrationScreenModel.IsInEditMode = true;       
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// Gets the title label.
    /// </summary>
    protected TitledLabel Title
    {
      get { return this.titledLabel; }
    }

    /// <summary>
    /// Gets the parameter list.
    /// </summary>
    protected FormattedListView ParameterList
    {
      get { return this.parameterList; }
    }

    /// <summary>
    /// Gets the help text label.
    /// </summary>
    protected Label HelpTextLabel
    {
      get { return this.helpTextLabel; }
    }

    /// <summary>
    /// Gets the info text label.
    /// </summary>
    protected Label InfoTextLabel
    {
      get { return infoTextLabel; }
    }

    #region IDisposable Members
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    /// True if they should be disposed (use only with components).
    /// </param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region designer generated code
    /// <summary>
    /// The container of this user control.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Label to display text of machine module.
    /// </summary>
    private System.Windows.Forms.Label infoTextLabel;

    /// <summary>
    /// Label to display title of this screen.
    /// </summary>
    private Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel titledLabel;

    /// <summary>
    /// Label to display help text under parameter list.
    /// </summary>
    private System.Windows.Forms.Label helpTextLabel;

    /// <summary>
    /// List to show parameters in.
    /// </summary>
    protected Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView parameterList;

    /// <summary>
    /// Designer generated method for re-initializing this component.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemperatureCalibrationScreenView));
      this.infoTextLabel = new System.Windows.Forms.Label();
      this.titledLabel = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
      this.helpTextLabel = new System.Windows.Forms.Label();
      this.parameterList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
      this.SuspendLayout();
      // 
      // infoTextLabel
      // 
      resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
      this.infoTextLabel.Name = "infoTextLabel";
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
      // helpTextLabel
      // 
      resources.ApplyResources(this.helpTextLabel, "helpTextLabel");
      this.helpTextLabel.Name = "helpTextLabel";
      // 
      // parameterList
      // 
      this.parameterList.BackColor = System.Drawing.SystemColors.Window;
      this.parameterList.DrawGrid = true;
      resources.ApplyResources(this.parameterList, "parameterList");
      this.parameterList.ItemHeight = 24;
      this.parameterList.Name = "parameterList";
      this.parameterList.SelectedColor = System.Drawing.Color.LightBlue;
      this.parameterList.ShowTopSeparator = true;
      this.parameterList.TextMargin = 5;
      // 
      // TemperatureCalibrationScreenView
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.parameterList);
      this.Controls.Add(this.helpTextLabel);
      this.Controls.Add(this.titledLabel);
      this.Controls.Add(this.infoTextLabel);
      this.Name = "TemperatureCalibrationScreenView";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);

    }
    #endregion
  }
}
