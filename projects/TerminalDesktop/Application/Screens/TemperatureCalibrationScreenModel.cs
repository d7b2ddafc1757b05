using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  /// <summary>
  /// Workflow step for calibrating the temperature sensor of a machine.
  /// This step is based on the offset calibration logic of TemperatureControl.
  /// The user can freely set a target temperature and then enter the actual 
  /// gauge temperature in a dialog. The actual temperature can be taken from
  /// the connected temperature sensor or sensors.
  /// </summary>
  public class TemperatureCalibrationScreenModel : WorkflowScreenModelBase
  {
    private const string Setpoint = "TemperatureSetpoint";
    internal const string ActualTemperature = "ActualTemperature";

    internal const string ParametersChanged       = "Parameters";
    internal const string ActualTemperatureChanged = "TemperatureUpdate";
    internal const string HelpTextChanged          = "HelpText";

    /// <summary>
    /// Logger for this class.
    /// </summary>
    private static readonly Logger logger = LogManager.GetLogger(typeof(TemperatureCalibrationScreenModel).FullName);

    private IMachineObjectData    target;

    private string                helpText                    = string.Empty;
    private Timer                 updateActualTemperatureTimer;
    private readonly Dictionary<IParameter, String> parameterCaptionMap = new Dictionary<IParameter, string>();
    private readonly IList<string> parameterFilter = new List<string>();
    private double                nominalTemperature      = double.NaN;

    protected internal event Action<double, double> CalibrationDone;

    protected internal TemperatureCalibrationScreenModel(ApplicationWorkflowBase workflow)
      : base(workflow)
    {
      ActivateNextScreenUserAction = new GenericUserAction()
      {
        Name = "Next",
        Text = Resources.TerminalResources.MenuItem_NextStep,
        
        ActionMethod = ExecuteNextPage,
#pragma warning disable 1591
        IsAvailableMethod = () => { return true; },
#pragma warning restore 1591
#pragma warning disable 1591
        IsExecutableMethod = () => { return IsMachineIdleOrWaiting() && !IsUtilityActivityRunning && !IsInEditMode; }
#pragma warning restore 1591
      };

      DefaultUserAction = ActivateNextScreenUserAction;

      // Recomputing on ActionsChanged keeps the help text in step when edit mode toggles,
      // switching between deviation and value range.
      ActionsChanged += (object sender, EventArgs args) => { UpdateHelpText(); };
    }

    /// <summary>
    /// Object of the calibrated machine object.
    /// </summary>
    public IMachineObjectData Target
    {
      get
      {
        return target;
      }
      set
      {
        // Every parameter of the target is added to the filter first, then the setpoint and actual
        // temperature are taken out again, so only those two machine parameters stay visible.
        // Setting Target twice appends the names again; Remove drops one copy of each name per
        // call.
        target = value;
        // Removing target parameters which should not be displayed to the user.
        foreach (var parameter in ((IParameterContainer)target).Parameters)
        {
          parameterFilter.Add(parameter.Name);
        }
        // A missing name is only logged; the screen still works but that parameter stays filtered
        // out if it was added, or is simply absent.
        if (!parameterFilter.Remove(Setpoint))
        {
          logger.Warn("Parameter '{0}' not found!", Setpoint);
        }
        if (!parameterFilter.Remove(ActualTemperature))
        {
          logger.Warn("Parameter '{0}' not found!", ActualTemperature);
        }
      }
    }

    /// <summary>
    /// Parameters which should be offered to change for calibration.
    /// </summary>
    public IEnumerable<IParameter> Parameters
    {
      get
      {
        return parameterCaptionMap.Keys;
      }
    }

    /// <summary>
    /// Name of the machine object enriched with system status
    /// </summary>
    public override string StatusText
    {
      get
      {
        // The module name is cut to 20 characters to fit the status line.
        return String.Format(CultureInfo.InvariantCulture, Resources.TerminalResources.StatusText_Module,
          Target != null ? this.Target.Name.TrimString(20) : String.Empty);
      }
    }

    /// <summary>
    /// Nominal value which should be used for the sensor calibration.
    /// </summary>
    public double NominalTemperature
    {
      get
      { 
        return nominalTemperature; 
      }
      set
      {
        nominalTemperature = value;
      }
    }

    /// <summary>
    /// Value entered by user.
    /// </summary>
    public double GaugeTemperature
    {
      get
      {
        // Throws if the gauge parameter is not in the map yet, i.e. before ReloadParameters has
        // run with a controller and target.
        return (double)parameterCaptionMap.Keys.FirstOrDefault(key => key.Name == Resources.TerminalResources.FieldName_SensorCalibrator).Value;
      }
    }

    /// <summary>
    /// Value recorded from sensor(s) on machine.
    /// </summary>
    protected double TemperatureActualValue
    {
      get
      {
        return Target.GetQuantity(ActualTemperature).ValueSI;
      }
    }

    /// <inheritdoc />
    public override string TitleDescription { get; set; }

    /// <summary>
    /// Calls the method of the workflow to switch to the next screen after raising the CalibrationDone event.
    /// </summary>
    public override void ExecuteNextPage()
    {
      if (CalibrationDone != null)
      {
        // The actual reading is taken from the target at the moment Next is pressed, paired with
        // the last saved gauge value.
        CalibrationDone(TemperatureActualValue, this.GaugeTemperature);
      }
      // The event is raised before the workflow moves on, so handlers still see this screen's
      // values.
      base.ExecuteNextPage();
    }

    #region back-button logic

    /// <inheritdoc />
    public override void HandleBackButtonPressed()
    {
      // When parameter is edited we do "back" in the list view.
      if (IsInEditMode)
      {
        // User edits a parameter, restore last value and return.
        this.HandleCancelEditingRequested();
      }
      else
      {
        // Go back to calibration finished.
          base.HandleBackButtonPressed();
      }
    }

    #endregion
    
    /// <summary>
    /// Update actual temperature time for the TemperatureCalibration Screen
    /// </summary>
    protected void StartUpdateTimer()
    {
      // Create new timer for automatic update of actual temperature on screen
      updateActualTemperatureTimer = new Timer();
      // The actual temperature is polled every 5000 ms on the UI thread, as a Windows Forms timer
      // raises Tick there.
      updateActualTemperatureTimer.Interval = 5000;
      updateActualTemperatureTimer.Tick += UpdateActualTemperature;
      updateActualTemperatureTimer.Enabled = true;
    }

    /// <summary>
    /// Stop actual temperature update time for the TemperatureCalibration Screen
    /// </summary>
    protected void StopUpdateTimer()
    {
      // Safe to call more than once; the field is nulled after disposal so a second call does
      // nothing.
      if (updateActualTemperatureTimer != null)
      {
        if (updateActualTemperatureTimer.Enabled)
        {
          updateActualTemperatureTimer.Enabled = false;
          // The handler is detached only while the timer is enabled; disposing the timer stops
          // further ticks in either case.
          updateActualTemperatureTimer.Tick -= UpdateActualTemperature;
        }
        updateActualTemperatureTimer.Dispose();
        updateActualTemperatureTimer = null;
      }
    }

    /// <summary>
    /// Updates the actual temperature timer for calibration screen
    /// </summary>
    protected void UpdateActualTemperature(object sender, EventArgs e)
    {
      var controller = Controller;
      if (controller != null)
      {
        IMachineDataService dataSerivce = controller.MachineServices.DataService;
        if (Target != null)
        {

          ITemperatureControl temp = null;
          try
          {
            // A PalException leaves temp null, so the stored actual temperature is kept and the
            // help text is still refreshed from it.
            temp = dataSerivce.GetMachineObject(Target.GetReference(), ParameterFragment.All).ToModelObject<ITemperatureControl>();
          }
          catch (PalException)
          { }

          var val2 = target.GetValue<double>(ActualTemperature);
          var val1 = temp != null ? temp.ActualTemperature.Value : val2;

          // A change below 0.1 (SI units) is ignored, so the list view is only refreshed on a
          // visible step; when temp is null val1 equals val2 and this branch is skipped.
          if (Math.Abs(val2 - val1) >= 0.1)
          {
            target.SetValue(ActualTemperature, temp.ActualTemperature.Value);
            OnPropertyChanged(ActualTemperatureChanged);
          }

          UpdateHelpText();
        }
      }
    }

    /// <summary>
    /// Update the temperature value to be displayed in help text.
    /// </summary>
    private void UpdateHelpText()
    {
      if (!IsInEditMode)
      {
        // Deviation is gauge minus actual, e.g. gauge 60.3 and actual 60.0 give 0.3; a positive
        // value means the sensor reads low.
        helpText = String.Format(CultureInfo.InvariantCulture, Resources.TerminalResources.HelpText_TemperatureCalibration, GaugeTemperature - TemperatureActualValue);
      }
      else
      {
        // While editing, the range shown is always that of the gauge parameter, whichever item is
        // being edited.
        var parameter = this.parameterCaptionMap.Keys.FirstOrDefault(key => key.Name == Resources.TerminalResources.FieldName_SensorCalibrator);
        // Formats a help text for all numeric parameters with the value range.
        helpText =  this.paramEditHelpText(parameter);
      }
      OnPropertyChanged(HelpTextChanged);
    }

    /// <summary>
    /// Reloads the parameters from the machine object.
    /// </summary>
    protected void ReloadParameters()
    {
      var controller = Controller;
      if (controller != null && Target != null)
      {
        // Filter all parameters to only show visible parameters for user role.
        var items = new List<IParameter>(Target.Parameters.Where(x => x.ParameterDescription.HasPermission(controller.UserRole)
          && x.ParameterDescription.Visibility.HasComponent(VisibilityComponents.Client)));


        // Create parameter for setting the actual temperature
        // This parameter must not be applied to the calibrated machine object.
        var parameterFactory = new ParameterFactory<double>();
        parameterFactory.Unit = UnitPool.GetUnit("°C", 1);
        // Range is 0 K up to 500 °C, both converted to SI, so the lower bound is absolute zero
        // rather than 0 °C.
        parameterFactory.MinValue = new Quantity(0.0, "K").ValueSI;
        parameterFactory.MaxValue = new Quantity(500.0, "°C").ValueSI;
        parameterFactory.DefaultValue = NominalTemperature;
        // An increment of 0.1 K equals 0.1 °C, since both scales share the same step size.
        parameterFactory.IncrementValue = new Quantity(0.1, "K").ValueSI;
        parameterFactory.Attributes = ParameterAttributes.OptimizeRead | ParameterAttributes.OptimizeWrite;
        // The gauge parameter exists only in the caption map, never on the target, so its value is
        // never written to the machine object. It is not in the filter, so the view shows it
        // alongside the setpoint and actual temperature.
        items.Add(parameterFactory.Create(Resources.TerminalResources.FieldName_SensorCalibrator).CreateParameter(NominalTemperature));

        // Init default value for set point temperature with nominal temperature
        var setpointParameter = items.FirstOrDefault(p => p.Name == Setpoint);
        if (setpointParameter != null)
        {
          // Setpoint and gauge both start at NominalTemperature, so the deviation shown in the
          // help text starts at the difference between nominal and actual reading.
          setpointParameter.Value = NominalTemperature;
        }

        // Refill map of displayed parameter name to parameter value.
        this.parameterCaptionMap.Clear();
        foreach (var item in items)
        {
          this.parameterCaptionMap.Add(item, GetParameterDisplayName(item));
        }
        // CanBeEdited is set before ParametersChanged is raised so the view builds its items with
        // the editable state.
        this.CanBeEdited = true;
        this.OnPropertyChanged(ParametersChanged);
      }
    }

    /// <summary>
    /// HelpText, which will be displayed for the user.
    /// </summary>
    protected internal string HelpText
    {
      get
      {
        return this.helpText;
      }
    }

    /// <summary>
    /// Filter for parameters which should not be displayed, because they must not be changed by the user.
    /// </summary>
    protected internal IEnumerable<String> ParameterFilter
    {
      get
      {
        return parameterFilter;
      }
    }

    /// <summary>
    /// Save changes to a parameter to be used in the Screen.
    /// </summary>
    /// <param name="parameterName">Parameter which should be saved.</param>
    /// <param name="value">The value to set for the parameter.</param>
    public void SaveChangedParameter(string parameterName, object value)
    {
      // Throws if no parameter has the given name; the view only passes names of items it built
      // from this map.
      this.parameterCaptionMap.Keys.FirstOrDefault(key => key.Name == parameterName).Value = value;
    }

    #region Screen life cycle handler
    /// <inheritdoc />
    protected override void HandleScreenShown(object sender, EventArgs e)
    {
      // Parameters are loaded before the timer starts, because the first tick calls
      // UpdateHelpText, which reads the gauge parameter from the map.
      ReloadParameters();
      StartUpdateTimer();
      
      var controller = Controller;
      if (controller != null)
      {
        var dataService = controller.MachineServices.DataService;

        var scheduler = controller.GetAppropriateExecutor(null);
        var helper = new TemperatureCalibrationWorkflowAssistant(dataService, this.Target);
        // The heating task toward NominalTemperature is started each time the screen is shown, on
        // the executor the controller picks.
        helper.CreateSetTemperatureTask(NominalTemperature).Start(scheduler);
      }
    }

    /// <inheritdoc />
    protected override void HandleScreenActivated(object sender, EventArgs e)
    {
      OnPropertyChanged(TitleChanged);
      OnPropertyChanged(InfoTextChanged);
    }

    /// <inheritdoc />
    protected override void HandleScreenDeactivated(object sender, EventArgs e)
    {
      // The timer stops on deactivation but is only restarted on the next show, not on a later
      // activation.
      StopUpdateTimer();
    }

    /// <inheritdoc />
    protected override void HandleScreenCreated(object sender, EventArgs e)
    {
    }
    
    #endregion

    /// <summary>
    /// Gets the ResourceManager to use for localizing this model.
    /// </summary>
    /// <returns>Resource manager located in the model assembly.</returns>
    private System.Resources.ResourceManager GetLocalizationResources()
    {
        // Machine object resources are tried first; terminal resources are used only when the
        // first manager is null.
        return Resources.CoreMachineObjectResources.ResourceManager ?? Resources.TerminalResources.ResourceManager;
    }
    
    /// <summary>
    /// Prefix for parameter/parameter group resources.
    /// </summary>
    /// <remarks>
    /// Defined by the ParameterDescription.DescriptionName property.
    /// </remarks>
    private string ResourcePrefix
    {
      get
      {
        return this.Target.DescriptionName;
      }
    }

    /// <summary>
    /// Calculates a help text for parameter value edit.
    /// It contains the valid value range with its unit symbol,
    /// so the user can get a better feeling of the values he types in.
    /// </summary>
    /// <param name="parameter">Parameter which is edited.</param>
    /// <returns>Help text with the value range.</returns>
    private string paramEditHelpText(IParameter parameter)
    {
      StringBuilder message = new StringBuilder();
      // String resource "Range:"
      message.Append(Resources.TerminalResources.HelpText_ValueRange);
      // For double parameters with a unit, values are formatted through a precision formatter,
      // which also gives the unit symbol; other types use a plain formatter without a unit.
      string minValueSI;
      string minValueSymbol;
      if (parameter.ParameterDescription.ValueType == typeof(double) && parameter.ParameterDescription.HasUnit)
      {
        CustomControls.IValueFormatter formatter;
        // The formatter choice matches the one the view uses for the list item, so the range reads
        // the same as the edited value.
        if ((parameter.ParameterDescription.Attributes & ParameterAttributes.RelativePrecision) == ParameterAttributes.RelativePrecision)
        {
          formatter = new RelativePrecisionNumberFormatter();
        }
        else
        {
          formatter = new AbsolutePrecisionNumberFormatter();
        }
        formatter.Format(Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
          Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
          Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
          Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture),
          parameter.ParameterDescription.Unit, out minValueSI, out minValueSymbol);

        message.Append(minValueSI);
        message.Append(" ");
        message.Append(minValueSymbol);
        message.Append(" ... ");

        string maxValueSI;
        string maxValueSymbol;
        formatter.Format(Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
          Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
          Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
          Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture),
          parameter.ParameterDescription.Unit, out maxValueSI, out maxValueSymbol);

        message.Append(maxValueSI);
        message.Append(" ");
        message.Append(maxValueSymbol);
      }
      else
      {
        NumberFormatter formatter = new NumberFormatter();
        formatter.Format(Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
          Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
          Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
          Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture),
          parameter.ParameterDescription.Unit, out minValueSI, out minValueSymbol);

        message.Append(minValueSI);
        message.Append(" ... ");

        string maxValueSI;
        string maxValueSymbol;
        formatter.Format(Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
          Convert.ToDouble(parameter.ParameterDescription.MinValue),
          Convert.ToDouble(parameter.ParameterDescription.MaxValue),
          Convert.ToDouble(parameter.ParameterDescription.IncrementValue),
          parameter.ParameterDescription.Unit, out maxValueSI, out maxValueSymbol);

        message.Append(maxValueSI);
      }
      return message.ToString();
    }

    /// <summary>
    /// Gets the localized display name for the given parameter.
    /// </summary>
    /// <param name="parameter">Parameter whose display name is requested.</param>
    /// <returns>Translated display name for the given parameter.</returns>
    protected internal string GetParameterDisplayName(IParameter parameter)
    {
      // Falls back to the raw parameter name when no translation exists for this prefix.
      return ModelTranslations.ResolveText(GetLocalizationResources(), this.ResourcePrefix, parameter.ParameterDescription.Name, null)
        ?? parameter.ParameterDescription.Name;
    }
  }
}
