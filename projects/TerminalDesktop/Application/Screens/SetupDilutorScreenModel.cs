using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.PalPlusObjects;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// The model that holds and manipulates all display data for the dilutor setup screen.
	/// </summary>
	public class SetupDilutorScreenModel : SetupPalModulesScreenModel
	{
		/// <summary>
		/// The logger instance.
		/// </summary>
		private static readonly Logger logger = LogManager.GetLogger(typeof(SetupDilutorScreenModel).FullName);

		/// <summary>
		/// The dilutor tool which references this dilutor.
		/// </summary>
		private IMachineObjectData dilutorTool;

		/// <summary>
		/// The parameters container for the dilutor.
		/// </summary>
		private readonly List<IParameter> parameters = new List<IParameter>();


		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="workflowBase">The workflowBase used to execute what should be performed by a workflow state.</param>
		/// <param name="palModule">dilutor Module.</param>
		public SetupDilutorScreenModel (ApplicationWorkflowBase workflowBase, IMachineObjectData palModule)
			: base(workflowBase, palModule)
		{
			// Only dilutor modules are accepted; every later step relies on Module being a
			// Dilutor.
			if (Module.ToModelObject<Dilutor>() == null) {
				throw new ArgumentException("Param. 'palModule' is not of type Dilutor");
			}
		}

		#endregion Constructors

		/// <inheritdoc />
		internal override void LoadParameter ()
		{
			// The list is cleared first, because ReloadParameters only appends.
			parameters.Clear();
			ReloadParameters(parameters);
			OnPropertyChanged(ParametersChanged);
		}

		/// <summary>
		/// Updates machine object and reloads parameters for the dilutor (including the dilutor tool).
		/// </summary>
		private void ReloadParameters (List<IParameter> parameters)
		{
			var controller = Controller;
			if (controller != null) {
				// Reload dilutor (e.g. to query updated programmable volume)
				Module = controller.MachineServices.DataService.GetMachineObject(Module.GetReference(), ParameterFragment.All) ?? Module;

				// Only writable dilutor parameters are listed; the tool entries below follow them.
				parameters.AddRange(Module.Parameters.Where(param => !param.ParameterDescription.IsReadOnly));

				//Iterates over machine objects to find the one that reference the dilutor
				var machineObjects = MachineServices.DataService.GetMachineObjects(MachineObjectReference.FromCapability("IToolDilutor"), ParameterFragment.All, true);
				var paramFactory = new MachineObjectParameterFactory();
				paramFactory.Attributes = ParameterAttributes.PartOfConfiguration | ParameterAttributes.Persistent;
				paramFactory.Accept(new[] { MachineObjectReference.FromCapability("IToolDilutor") });
				// The first tool whose Dilutor parameter points at this module is taken; any
				// further linked tools are ignored.
				dilutorTool = machineObjects.FirstOrDefault(tool => {
					var dilutor = tool.GetParameter("Dilutor").Value as MachineObjectReference;
					return (dilutor != null && dilutor.Equals(Module.GetReference()));
				});

				if (dilutorTool != null) {
					//Adds the Tool property and all the Tool dilutor parameters to the screen model parameters
					var toolDilutor53 = dilutorTool.ToModelObject<ToolDilutor_53>();
					if (toolDilutor53 != null) {
						parameters.Add(paramFactory.Create(TerminalResources.FieldName_DilutorTool).CreateParameter(toolDilutor53.GetReference()));
						parameters.Add(dilutorTool.Parameters.FirstOrDefault(param => param.Name.Equals(toolDilutor53.NeedleGuideType.Name)));
						parameters.Add(dilutorTool.Parameters.FirstOrDefault(param => param.Name.Equals(toolDilutor53.NeedleType.Name)));
						parameters.Add(dilutorTool.Parameters.FirstOrDefault(param => param.Name.Equals(toolDilutor53.TransferTubeVolume.Name)));
						// The return stops a second tool type from also adding entries. A linked
						// tool of any other type adds no Tool entry at all.
						return;
					}

					var toolDilutor93 = dilutorTool.ToModelObject<ToolDilutor_93>();
					if (toolDilutor93 != null) {
						parameters.Add(paramFactory.Create(TerminalResources.FieldName_DilutorTool).CreateParameter(toolDilutor93.GetReference()));
						parameters.Add(dilutorTool.Parameters.FirstOrDefault(param => param.Name.Equals(toolDilutor93.NeedleGuideType.Name)));
						parameters.Add(dilutorTool.Parameters.FirstOrDefault(param => param.Name.Equals(toolDilutor93.NeedleType.Name)));
						parameters.Add(dilutorTool.Parameters.FirstOrDefault(param => param.Name.Equals(toolDilutor93.TransferTubeVolume.Name)));
						return;
					}
				} else {
					// Add empty Tool property to allow the selection of a dilutor tool.
					parameters.Add(paramFactory.Create(TerminalResources.FieldName_DilutorTool).CreateParameter((MachineObjectReference)null));
				}
			}
		}

		/// <inheritdoc />
		public override string TitleDescription => Telbezo.Palplus.Resources.TerminalResources.TitleDescription_SetupDilutor;

		/// <inheritdoc />
		public override IEnumerable<IParameter> Parameters => parameters;

		/// <inheritdoc />
		internal override IEnumerable<MachineObjectReference> GetMatchingMachineObjects (Parameter<MachineObjectReference> parameter)
		{
			if (parameter.Name.Equals(TerminalResources.FieldName_DilutorTool)) {
				// The Tool picker offers every dilutor tool, including ones already linked to
				// another dilutor.
				return MachineServices.DataService.GetMachineObjects(MachineObjectReference.FromCapability("IToolDilutor"), ParameterFragment.All, true).Select(tool => tool.GetReference()).ToList();
			}

			if (dilutorTool != null && parameter.Name.Equals("NeedleType")) {
				return MachineServices.DataService.GetMachineObjects(MachineObjectReference.FromCapability("INeedleType"), ParameterFragment.All, true).Select(needle => needle.GetReference()).ToList();
			}

			return base.GetMatchingMachineObjects(parameter);
		}

		/// <inheritdoc />
		internal override void SaveChangedParameter (IParameter parameter, Object value)
		{
			var saveParamValue = false;
			var controller = Controller;
			if (controller == null) {
				return;
			}

			// Unchanged values cause neither a save nor a reload.
			if (!Object.Equals(value, parameter.Value)) {
				IMachineObjectData machineObject = null;
				IMachineObjectData previousTool = null;

				// Check if parameter is dilutor tool
				if (parameter.ParameterDescription.Name.Equals(TerminalResources.FieldName_DilutorTool)) {
					if (value != null) {
						//Update the toolDilutorNeedle machine object parameter with new machine object reference
						machineObject = controller.MachineServices.DataService.GetMachineObject(value as MachineObjectReference, ParameterFragment.All);
						if (dilutorTool != null && !dilutorTool.GetReference().Equals(value)) {
							previousTool = dilutorTool;
						}
						parameter = machineObject.GetParameter("Dilutor");
						parameter.Value = Module.GetReference();
					} else if (dilutorTool != null) {
						//Remove dilutor parameter
						machineObject = dilutorTool;
						parameter = machineObject.GetParameter("Dilutor");
						// Unlinking clears the Dilutor reference on the tool that is linked now.
						parameter.Value = null;
					} else {
						// Do nothing
						return;
					}
				}
				// Check if parameter is a dilutor parameter
				else if (Module.Parameters.Any(param => param.Name.Equals(parameter.ParameterDescription.Name))) {
					machineObject = Module;
					// The value is set on the in-memory parameter before the lock; if the lock or
					// save then fails, it is not restored.
					parameter.Value = value;
				}
				// Check if parameter is a dilutorTool parameter
				else if (dilutorTool != null) {
					machineObject = dilutorTool;
					parameter.Value = value;
				}
				else {
					// Do nothing if can not found parameter and machine object
					return;
				}

				//Stop any active maintenance and sets state to maintenance
				if (LockResourceToAccessMachineObjects()) {
					try {
						// The previously linked tool releases the dilutor before the new tool is linked.
						if (previousTool != null) {
							var previousParameter = previousTool.GetParameter("Dilutor");
							previousParameter.Value = null;
							controller.MachineServices.DataService.SaveMachineObject(WithParameter(previousTool, previousParameter));
						}

						//Construct a new instance of a PalPlusApi.MachineObjectData with the existing machineObjectData and a new parameter value.
						var payload = WithParameter(machineObject, parameter);

						//Update the machine object and persist changes
						controller.MachineServices.DataService.SaveMachineObject(payload);

						// Template-based objects are saved without persisting the machine
						// configuration.
						if (payload.ToModelObject<ITemplateBasedMachineObject>() == null) {
							// If machine object is not dependent on a template then perpetually store the machine configuration.
							controller.MachineServices.DataService.PersistMachineConfiguration();
						}

						// Maintenance is ended on both the success and the failure path, so the
						// robot is not left locked.
						StopMaintenance();
						saveParamValue = true;
					} catch (PalException actionInvocationException) {
						logger.ErrorException("Save changed parameter value(s) failed: ", actionInvocationException);
						StopMaintenance();
						// A localized exception message is shown when present, otherwise a generic
						// save-failed text.
						string message = actionInvocationException.IsLocalized()
							? ModelTranslations.FormatMessage(actionInvocationException.LocalizationKey, actionInvocationException.LocalizationArguments)
							: ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed, new object[0]);
						Telbezo.Palplus.LocalTerminal.UIFramework.ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_EditParameter, message);
					}
				}
				else {
					logger.Info("Could not obtain Maintenance Mode to change paramter value.");
					Telbezo.Palplus.LocalTerminal.UIFramework.ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_EditParameter, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
				}
			}

			// A reload happens only after a successful save, so the list is rebuilt from the
			// stored objects.
			if (saveParamValue) {
				parameters.Clear();
				ReloadParameters(parameters);
				OnPropertyChanged(ParametersChanged);
			}
		}

		/// <summary>
		/// The machine object's data with the given parameter as its only parameter, as it is saved.
		/// </summary>
		private static PalPlusApi.MachineObjectData WithParameter(IMachineObjectData machineObject, IParameter parameter)
		{
			return new PalPlusApi.MachineObjectData(machineObject.MachineObjectDescription, machineObject.ObjectId, machineObject.Name, new IParameter[] { parameter }, machineObject.Children, new Vector[0], new Vector[0], machineObject.Parent);
		}

		/// <inheritdoc />
		internal override string GetParameterDisplayName (IParameter parameter)
		{
			var settingsResources = CoreMachineObjectResources.ResourceManager;

			//search in the dilutor
			var text = ModelTranslations.ResolveText(settingsResources, Module.DescriptionName, parameter.ParameterDescription.Name);
			if (!string.IsNullOrEmpty(text)) {
				return text;
			}

			//search in the dilutor tool
			text = ModelTranslations.ResolveText(settingsResources, dilutorTool != null ? dilutorTool.DescriptionName : string.Empty, parameter.ParameterDescription.Name);
			if (!string.IsNullOrEmpty(text)) {
				return text;
			}
			return parameter.ParameterDescription.Name;
		}
	}
}
