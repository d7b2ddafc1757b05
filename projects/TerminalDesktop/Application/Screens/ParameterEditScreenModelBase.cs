using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Base.Mathematics;
using System.Text;
using System.Resources;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using System.Globalization;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{

	/// <summary>
	/// Base class for all screen models used to edit a parameter
	/// container.
	/// </summary>
	abstract public class ParameterEditScreenModelBase : ApplicationScreenModelBase
	{
		internal const string InfoTextChanged = "InfoText";
		internal const string ParametersChanged = "Parameters";
		internal const string ParameterEditCancelled = "ParameterEditCancelled";
		/// <summary>
		/// Also used below as the resource key suffix for help texts, not only as a property name.
		/// </summary>
		internal const string HelpTextChanged = "HelpText";

		private string infoText;
		private string helpText;
		readonly Dictionary<IParameter, string> parameterCaptionMap = new Dictionary<IParameter, string>();
		readonly Dictionary<IParameter, string> parameterNoneOptionTextMap = new Dictionary<IParameter, string>();
		private bool sort = true;
		private bool isInEditMode;
		private bool isImmutable;
		private IParameterContainer parameterContainer;
		/// <summary>
		/// The currently selected item.
		/// </summary>
		protected object selectedItem;
		/// <summary>
		/// The names of the parameters to filter.
		/// </summary>
		protected IList<string> parameterFilter = new List<string>();
		/// <summary>
        /// Initializes a new instance of the <see cref="ParameterEditScreenModelBase" /> class.
        /// </summary>
		/// <param name="parameterContainer">The parameter container.</param>
		protected ParameterEditScreenModelBase (IParameterContainer parameterContainer)
		{
			if (parameterContainer == null) {
				throw new System.ArgumentNullException ("parameterContainer");
			}
            // Assigned to the field directly, so the caption and none-option maps stay empty until
            // ParameterContainer is set through its setter.
            this.parameterContainer = parameterContainer;
            this.isImmutable = false;
		}
		/// <summary>
		/// Gets the resource prefix.
		/// </summary>
		/// <value>
		/// The resource prefix.
		/// </value>
		protected internal abstract string ResourcePrefix {
			get;
		}
		/// <summary>
		/// Gets the matching machine objects for a given parameter.
		/// </summary>
		/// <param name="parameter">The parameter to filter.</param>
		/// <returns>An enumeration of type MachineObjectReference</returns>
		public abstract IEnumerable<MachineObjectReference> GetMatchingMachineObjects (Parameter<MachineObjectReference> parameter);
		
		/// <summary>
		/// Gets the localization resources.
		/// </summary>
		/// <returns>The localization resources.</returns>
		protected internal virtual ResourceManager GetLocalizationResources ()
		{
			return TerminalResources.ResourceManager;
		}

		/// <summary>
		/// Gets the display name of the parameter.
		/// </summary>
		/// <returns>The parameter display name.</returns>
		/// <param name="parameter">The parameter.</param>
		protected internal virtual string GetParameterDisplayName (IParameter parameter)
		{
			string result;

			// Returns null for a parameter not taken from the current container, because
			// TryGetValue leaves result at its default.
			this.parameterCaptionMap.TryGetValue (parameter, out result);

			return result;
		}


		/// <summary>
		/// Gets the none option text display name of the parameter.
		/// </summary>
		/// <returns>The none option text display name.</returns>
		/// <param name="parameter">The parameter.</param>
		internal string GetParameterNoneOptionText (IParameter parameter)
		{
			string result;

			this.parameterNoneOptionTextMap.TryGetValue (parameter, out result);

			return result;
		}

		/// <summary>
		/// Tries to resolve the parent name.
		/// </summary>
		/// <returns>The parent name.</returns>
		/// <param name="reference">The machine object reference.</param>
		protected internal virtual string TryResolveParentName (MachineObjectReference reference)
		{
			return String.Empty;
		}

		/// <summary>
		/// Gets the display name of the parameter.
		/// </summary>
		/// <returns>The parameter display name.</returns>
		/// <param name="resourceManager">The resource manager.</param>
		/// <param name="parameterDescription">The parameter description.</param>
		protected virtual string GetParameterDisplayName (ResourceManager resourceManager, IParameterDescription parameterDescription)
		{
			// Falls back to the raw description name when no localized caption exists.
			return ModelTranslations.ResolveText (resourceManager, this.ResourcePrefix, parameterDescription.Name, null) ?? parameterDescription.Name;
		}

		/// <summary>
		/// Handles the activity completed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The arguments.</param>
        public override void HandleActivityCompleted(object sender, Utilities.ActivitiesFinishedEventArgs args)
        {

            // Reloads only when at least one finished activity declares that it changes
            // parameters, and it does so before the base handling runs.
            if (args.ActivitiesData.Any(data => data.ActivityDescription.HasCharacteristic(ActivityCharacteristics.ChangeParameters)))
            {
                ReloadParameters();
            }

            base.HandleActivityCompleted(sender, args);
        }

		/// <summary>
		/// Gets the parameter help text.
		/// </summary>
		/// <returns>The parameter help text.</returns>
		/// <param name="resourceManager">The resource manager.</param>
		/// <param name="parameterDescription">The parameter description.</param>
		protected virtual string GetParameterHelpText (ResourceManager resourceManager, IParameterDescription parameterDescription)
		{
			// The key suffix "HelpText" selects the help resource. A missing entry yields an empty
			// text, never null.
			return ModelTranslations.ResolveText (resourceManager, this.ResourcePrefix, parameterDescription.Name, HelpTextChanged) ?? String.Empty;
		}

		/// <summary>
		/// Gets the none option text of the field.
		/// </summary>
		/// <returns>The none option text.</returns>
		/// <param name="resourceManager">The resource manager.</param>
		/// <param name="parameterDescription">The parameter description.</param>
		protected virtual string GetParameterNoneOptionText (ResourceManager resourceManager, IParameterDescription parameterDescription)
		{
			// Without a localized entry the generic null-reference field text is shown.
			return ModelTranslations.ResolveText (resourceManager, this.ResourcePrefix, parameterDescription.Name, "NoneOptionText") ?? TerminalResources.FieldContent_NullReference;
		}

		/// <summary>
		/// Gets the selected parameter.
		/// </summary>
		/// <value>The selected parameter.</value>
		protected IParameter SelectedParameter {
			get {
				return this.selectedItem as IParameter;
			}
		}
		/// <summary>
		/// Gets the parameter descriptions of the linked parameter container.
		/// </summary>
		/// <value>The parameter descriptions.</value>
		public IEnumerable<IParameterDescription> ParameterDescriptions {
			get {
				return this.ParameterContainer.DescriptionContainer.ParameterDescriptions;
			}
		}
		
		/// <summary>
		/// Reloads the parameter.
		/// </summary>
		protected virtual void ReloadParameters ()
		{
			//NOP
		}
		/// <summary>
		/// Gets the parameters for the edited parameter container.
		/// </summary>
		/// <value>The parameters.</value>
		public virtual IEnumerable<IParameter> Parameters {
			get {

				// Order is Sort ascending, then AccessLevel descending, then caption
				// alphabetically. The result is rebuilt into a dictionary, and its keys are
				// returned in that order.
				return this.parameterCaptionMap.OrderBy (l => l.Key.ParameterDescription.Sort).ThenByDescending (l => l.Key.ParameterDescription.AccessLevel).ThenBy (l => l.Value).ToDictionary (pair => pair.Key, pair => pair.Value).Keys;
			}
		}

		/// <summary>
		/// Gets or sets the parameter container that is edited by this screen.
		/// </summary>
		/// <value>The parameter container.</value>
		protected IParameterContainer ParameterContainer {
			get {
				return this.parameterContainer;
			}
			set {
				// A null value is ignored and keeps the previous container and maps. Any other
				// value rebuilds both localization maps.
				if (value != null) {
					parameterContainer = value;
					this.setupParameterLocalizationDictionary ();
				}
			}
		}
		/// <summary>
		/// Gets the parameter filter.
		/// </summary>
		/// <value>The parameter filter.</value>
		protected internal IEnumerable<string> ParameterFilter {
			get {
				return parameterFilter;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance has name clash.
		/// </summary>
		/// <value><c>true</c> if this instance has name clash; otherwise, <c>false</c>.</value>
		/// <param name="machineObjects">Machine objects.</param>
		public static bool HasNameClash (IEnumerable<MachineObjectReference> machineObjects)
		{
			// True as soon as two objects share an ObjectName. An empty sequence gives false, and
			// a null sequence throws from LINQ.
			return machineObjects.GroupBy (mo => mo.ObjectName).Any (group => group.Count () > 1);
		}
		/// <summary>
		/// Handles the screen created action. Specifically, sets the info text depending on
		/// whether the parameters can be edited.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		protected override void HandleScreenCreated (object sender, EventArgs e)
		{
			this.InfoText = this.CanBeEdited ? TerminalResources.InfoText_Module : TerminalResources.InfoText_ModuleReadonly;
		}

		/// <summary>
		/// Sets the info text.
		/// </summary>
		/// <value>The info text.</value>
		public string InfoText {
			get {
				return infoText ?? string.Empty;
			}
			set {
				// Notifies only on a real change. The getter turns null into an empty string.
				if (infoText != value) {
					infoText = value;
					OnPropertyChanged (InfoTextChanged);
				}
			}
		}
		/// <summary>
		/// Handles the stop button pressed.
		/// </summary>
		public override void HandleStopButtonPressed ()
		{
			// Open edits are told to cancel before the base stop handling runs.
			if (this.isInEditMode) {
				OnPropertyChanged (ParameterEditCancelled);
			}
			base.HandleStopButtonPressed ();
		}

		/// <summary>
		/// Gets or sets the selected item.
		/// </summary>
		/// <value>The selection.</value>
		public object SelectedItem {
			get {
				return selectedItem;
			}
			set {
				// Null is ignored, so a selection can be replaced but never cleared.
				if (value != null) {
					selectedItem = value;
					if (this.SelectedParameter != null) {
						// On a read-only screen the help text is not updated and keeps its
						// previous content.
						if (this.CanBeEdited) {
							this.HelpText = this.GetParameterHelpText (this.GetLocalizationResources (), this.SelectedParameter.ParameterDescription);
						}
					} else {
						this.HelpText = string.Empty;
					}
					// Raised for every non-null assignment, even if the same item is selected
					// again.
					OnScreenChanged (EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The help text to be displayed in the info area of the selected parameter.
		/// </summary>
		/// <value>The help text.</value>
		public string HelpText {
			get {
				return helpText ?? string.Empty;
			}
			protected set {
				if (value != helpText) {
					helpText = value;
					OnPropertyChanged (HelpTextChanged);
				}
			}
		}
		/// <summary>
		/// Sets the default value to the selected item.
		/// </summary>
		public void SetDefaultValue ()
		{
			if (selectedItem != null && this.SelectedItem is IParameter) {
				IParameter selectedItemAsParameter = this.SelectedItem as IParameter;
				// Only scalar, string and enum types are reset here. Vector parameters are handled
				// only by the machine-object overload.
				if (selectedItemAsParameter.ParameterDescription.ValueType == typeof(double) ||
				    selectedItemAsParameter.ParameterDescription.ValueType == typeof(int) ||
				    selectedItemAsParameter.ParameterDescription.ValueType == typeof(bool) ||
				    selectedItemAsParameter.ParameterDescription.ValueType == typeof(string) ||
				    selectedItemAsParameter.ParameterDescription.ValueType.IsEnum) {

					object defaultValue = selectedItemAsParameter.ParameterDescription.DefaultValue;

					this.SaveChangedParameter (selectedItemAsParameter.Name, defaultValue);
					// Listeners reload the parameter list after the default value has been
					// written.
					OnPropertyChanged (ParametersChanged);
				}
			}
		}
		/// <summary>
		/// Saves the changed parameter.
		/// </summary>
		/// <param name="parameterName">Parameter name.</param>
		/// <param name="value">Value.</param>
		public abstract void SaveChangedParameter (string parameterName, object value);

		/// <summary>
		/// Sets the default value for the selected parameter of a machine object.
		/// </summary>
		/// <param name="machineObjectReference">Reference to a machine object.</param>
		public void SetDefaultValue (MachineObjectReference machineObjectReference)
		{
			// Checked before the controller, so a null reference throws even when no controller
			// exists.
			if (machineObjectReference == null) {
				throw new ArgumentNullException ("machineObjectReference");
			}
			var controller = Controller;
			if (controller != null) {
				// Resetting requires maintenance mode. If it cannot be entered, the robot-busy
				// message is shown and nothing changes.
				if (controller.StartMaintenanceMode ()) {
					try {
						if (selectedItem != null && SelectedItem is IParameter) {
							IParameter selectedItemAsParameter = SelectedItem as IParameter;
							if (selectedItemAsParameter.ParameterDescription.ValueType == typeof(double) ||
							    selectedItemAsParameter.ParameterDescription.ValueType == typeof(int) ||
							    selectedItemAsParameter.ParameterDescription.ValueType == typeof(bool) ||
							    selectedItemAsParameter.ParameterDescription.ValueType == typeof(string) ||
							    selectedItemAsParameter.ParameterDescription.ValueType == typeof(Vector) ||
							    selectedItemAsParameter.ParameterDescription.ValueType.IsEnum) {

								// Only the selected parameter's description is reset, and the
								// values are then reloaded from the machine object.
								controller.MachineServices.DataService.ResetMachineObjectParameters (machineObjectReference, new List<IParameterDescription> { selectedItemAsParameter.ParameterDescription });
								ReloadParameters ();
							}
						}

					} finally {
						// Maintenance mode is left even if the reset or reload throws.
						controller.EndMaintenanceMode ();
					}
				} else {
					ScreenHelper.ShowInfoDialog (controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage (MessagesKeys.MessageRobotBusy));
				}
			}
		}
		/// <summary>
		/// Returns a bool indicating whether the fields may be edited.
		/// </summary>
		/// <value><c>true</c> if this instance is immutable; otherwise, <c>false</c>.</value>
        public bool IsImmutable
        {
            get { return isImmutable; }
            set { this.isImmutable = value; }
        }
		
		/// <summary>
		/// Gets or sets a value indicating whether this instance is in edit mode.
		/// </summary>
		/// <value><c>true</c> if this instance is in edit mode; otherwise, <c>false</c>.</value>
		public bool IsInEditMode {
			get {
				return isInEditMode;
			}
			set {
				if (value != isInEditMode) {
					isInEditMode = value;
					if (isInEditMode) {
						if (this.SelectedItem is IParameter) {
							var paramater =  this.SelectedItem as IParameter;
							
							// Range help is built only for double and int parameters. Other types
							// keep whatever help text was shown before.
							if (paramater != null && (paramater.ParameterDescription.ValueType == typeof(double) || paramater.ParameterDescription.ValueType == typeof(int))) {
								
								this.HelpText = this.paramEditHelpText(paramater);
							}
						}
					} else {
						// Leaving edit mode always clears the help text.
						this.HelpText = string.Empty;
					}
				}			
				// Raised on every assignment, including one that does not change the mode.
				OnScreenChanged (EventArgs.Empty);
			}
		}
		/// <summary>
		/// Gets the text in the help text view.
		/// </summary>
		/// <returns>The parameter edit help text.</returns>
		/// <param name="parameter">Parameter.</param>
		protected virtual string paramEditHelpText(IParameter parameter)
		{
			var stringbuilder = new StringBuilder();
			
			stringbuilder.Append(TerminalResources.HelpText_ValueRange);
			
			string valueText, unit;
			
			// Unit-aware formatting applies only to doubles that have a unit. Relative parameters
			// use the relative precision formatter.
			if (parameter.ParameterDescription.ValueType == typeof(double) && parameter.ParameterDescription.HasUnit) {

				var formatter = ((parameter.ParameterDescription.Attributes & ParameterAttributes.Relative) == ParameterAttributes.Relative)
					? (IValueFormatter)new RelativePrecisionNumberFormatter ()
					: (IValueFormatter)new AbsolutePrecisionNumberFormatter ();
				
				// Formats the lower bound, passing the full range and increment to the formatter.
				// A second call below formats the upper bound, so the text reads prefix, min unit
				// " ... " max unit.
				formatter.Format(Convert.ToDouble(parameter.ParameterDescription.MinValue , CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MinValue , CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MaxValue , CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.IncrementValue , CultureInfo.InvariantCulture), parameter.ParameterDescription.Unit, out valueText, out unit);

				stringbuilder.Append(valueText);
				stringbuilder.Append(" ");
				stringbuilder.Append(unit);
				
				stringbuilder.Append(" ... ");

				formatter.Format(Convert.ToDouble(parameter.ParameterDescription.MaxValue , CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MinValue , CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MaxValue , CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.IncrementValue , CultureInfo.InvariantCulture), parameter.ParameterDescription.Unit, out valueText, out unit);
				
				stringbuilder.Append(valueText);
				stringbuilder.Append(" ");
				stringbuilder.Append(unit);
				
			} else {
				
				// Ints and unitless doubles use the plain number formatter, and the unit text it
				// returns is not appended.
				var numberFormatter = new NumberFormatter();

				numberFormatter.Format(Convert.ToDouble(parameter.ParameterDescription.MinValue , CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MinValue , CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MaxValue , CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.IncrementValue , CultureInfo.InvariantCulture), parameter.ParameterDescription.Unit, out valueText, out unit);

				stringbuilder.Append(valueText);
				
				stringbuilder.Append(" ... ");
				
				numberFormatter.Format(Convert.ToDouble(parameter.ParameterDescription.MaxValue , CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MinValue), Convert.ToDouble(parameter.ParameterDescription.MaxValue), Convert.ToDouble(parameter.ParameterDescription.IncrementValue), parameter.ParameterDescription.Unit, out valueText, out unit);
				
				stringbuilder.Append(valueText);
			}
			
			return stringbuilder.ToString();
			
		}
		/// <summary>
		/// Sets up the parameter localization dictionaries.
		/// </summary>
		private void setupParameterLocalizationDictionary ()
		{
			// Both maps are cleared first, because Add would throw on a parameter key that is
			// already present.
			this.parameterCaptionMap.Clear ();
			this.parameterNoneOptionTextMap.Clear ();
            
            // Falls back to the terminal resources if an override returns null.
            var resourceManager = this.GetLocalizationResources () ?? TerminalResources.ResourceManager;

            // Add throws if the container yields the same parameter twice.
            foreach (var parameter in this.ParameterContainer.Parameters) {  
                this.parameterCaptionMap.Add (parameter, this.GetParameterDisplayName (resourceManager, parameter.ParameterDescription));
                this.parameterNoneOptionTextMap.Add (parameter, this.GetParameterNoneOptionText (resourceManager, parameter.ParameterDescription));
            }
		}
    }
}
