/*
 * Teach-workflow screen model for configuring the collision-avoidance parameters of one given
 * machine object on a robot arm. Its teach-by-arm and position-editing hooks are empty, so all
 * work goes through the parameter rows. SaveChangedParameter sets the new value in memory and
 * takes the maintenance lock. It then saves an object carrying only the selected parameter,
 * persists the configuration for objects that are not template based, and puts the old value back
 * on failure. TriggerPropertiesChanged raises InfoText and Parameters so the view redraws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class ConfigureCollisionAvoidanceSystemScreenModel : TeachScreenModelBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ConfigureCollisionAvoidanceSystemScreenModel).FullName);

        internal const string Timeout = "Timeout";
        
        /// <summary>
        /// Property-change name raised by TriggerPropertiesChanged, which tells the view to rebuild
        /// the parameter rows.
        /// </summary>
        internal const string ParametersChanged = "Parameters";

        private IMachineObjectData machineObject;
        private object selectedItem;
        private string titleDescription;

        public ConfigureCollisionAvoidanceSystemScreenModel(TeachingWorkflowBase workflowBase, IRobotArmModel robotArmModel, IMachineObjectData machineObject)
          : base(workflowBase)
        {
            // Both are required because the screen reads the arm and the object's parameters
            // throughout.
            if (robotArmModel == null) throw new ArgumentNullException("robotArmModel");
            if (machineObject == null) throw new ArgumentNullException("machineObject");

            this.robotArmModel = robotArmModel;
            this.machineObject = machineObject;
        }

        #region implement abstract method

        public override string StatusText
        {
            get { return TerminalResources.StatusText_ConfigCollisionAvoidance; }
        }

        public override string InfoText
        {
            get { return TerminalResources.InfoText_ConfigSharedSpace; }
            // The setter ignores the value, so InfoText always returns the shared-space resource.
            set { } //readonly
        }

        public override string TitleDescription
        {
            get { return this.titleDescription; }
            set { this.titleDescription = value; }
        }

        public override System.Drawing.Image TeachingImage
        {
            get
            {
                TerminalController controller = this.Controller;
                // Without a controller no image is returned.
                return controller != null ? controller.ImageLocator.GetImageByName("CollisionAvoidanceSetup") : null;
            }
            set { } //readonly
        }

        public override RobotPart TeachingPart
        {
            get { return RobotPart.CollisionAvoidance; }
        }

        public override void StartTeachingByRobotArm()
        {
        }

        public override void StopTeachingByRobotArm(bool save)
        {
        }

        public override void StartEditingPosition()
        {
        }

        public override void EndEditingPosition(bool save)
        {
        }

        #endregion

        #region own public members

        internal void SaveChangedParameter(string parameterName, object value)
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // The name must belong to the held object: an unknown name throws, while a missing
            // controller makes the method return silently.
            IParameter parameter = this.machineObject.GetParameter(parameterName);
            if (parameter == null)
            {
                throw new ArgumentException("the specified parameter name " + parameterName + " is invalid.");
            }

            List<IParameter> newParameters = new List<IParameter>();
            // Kept so the old value can be restored when locking or saving fails.
            object savedValue = parameter.Value;

            // Equal values, compared with object.Equals so that two nulls count as equal, lead to
            // no save.
            if (!object.Equals(value, parameter.Value))
            {
                // The value is changed in memory before any lock or save. If locking or saving
                // fails, the saved value is put back and the rows are shown anew.
                parameter.Value = value;

                // The save list holds the selected row's parameter. If no IParameter is selected,
                // the list stays empty and nothing is saved.
                if (this.SelectedParameter != null)
                {
                    newParameters.Add(this.SelectedParameter);
                }
            }

            if (newParameters.Count == 0)
            {
                return;
            }

            // The maintenance lock must be taken before saving. StopMaintenance releases it on
            // both the success path and the failure path.
            if (this.LockResourceToAccessMachineObjects())
            {
                try
                {
                    // Rebuilt with only the changed parameters and empty vector lists.
                    IMachineObjectData updatedMachineObject = new MachineObjectData(
                      this.machineObject.MachineObjectDescription,
                      this.machineObject.ObjectId,
                      this.machineObject.Name,
                      newParameters,
                      this.machineObject.Children,
                      Enumerable.Empty<Vector>(),
                      Enumerable.Empty<Vector>(),
                      this.machineObject.Parent);

                    controller.MachineServices.DataService.SaveMachineObject(updatedMachineObject);
                    // The configuration is persisted only when the object does not convert to a
                    // template-based model object.
                    if (updatedMachineObject.ToModelObject<PalPlusObjects.MachineObjects.ITemplateBasedMachineObject>() == null)
                    {
                        controller.MachineServices.DataService.PersistMachineConfiguration();
                    }

                    this.StopMaintenance();

                    // The held object keeps all its parameters (the saved one already has its new value); the update
                    // object carries only the saved one.
                    this.TriggerPropertiesChanged();
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Save changed parameter value(s) failed: ", ex);
                    this.StopMaintenance();
                    parameter.Value = savedValue;
                    this.TriggerPropertiesChanged();

                    // Shows the exception's own localized message when it has one, and otherwise a
                    // generic save-failed message.
                    string message = ex.IsLocalized()
                      ? ModelTranslations.FormatMessage(ex.LocalizationKey, ex.LocalizationArguments)
                      : ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed);

                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_EditParameter, message);
                }
            }
            else
            {
                // Without the lock, the value is rolled back, the rows are refreshed and a
                // robot-busy dialog is shown.
                logger.Info(CultureInfo.InvariantCulture, "Could not obtain Maintenance Mode to change paramter value.");
                parameter.Value = savedValue;
                this.TriggerPropertiesChanged();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_EditParameter, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
            }
        }

        public object SelectedItem
        {
            get { return this.selectedItem; }
            set
            {
                // Compares references only, so an equal but distinct object still replaces the
                // stored one.
                if (value != this.selectedItem)
                {
                    this.selectedItem = value;
                }
            }
        }

        #endregion

        #region screen event methods

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // The base creation logic runs only when a controller exists.
            if (this.Controller != null)
            {
                base.HandleScreenCreated(sender, e);
            }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        protected IParameter SelectedParameter
        {
            get { return this.selectedItem as IParameter; }
        }

        internal string GetParameterDisplayName(IParameter parameter)
        {
            IParameterDescription parameterDescription = parameter.ParameterDescription;
            // Looks up a translated name keyed by the object's description name and the parameter
            // name, falls back to the raw parameter name and trims the result to 20 characters.
            return FormattingHelper.TrimString(ModelTranslations.ResolveText(CoreMachineObjectResources.ResourceManager, this.machineObject.DescriptionName, parameterDescription.Name, null) ?? parameterDescription.Name, 20);
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            base.HandleScreenActivated(sender, e);
            // Editing is enabled again and the view refreshed on every activation.
            this.CanBeEdited = true;
            this.TriggerPropertiesChanged();
        }

        #endregion

        protected override void TriggerPropertiesChanged()
        {
            base.TriggerPropertiesChanged();
            this.OnPropertyChanged(InfoTextChanged);
            this.OnPropertyChanged(ParametersChanged);
        }

        public IEnumerable<IParameter> Parameters
        {
            get { return this.machineObject.Parameters; }
        }

        public IEnumerable<IParameter> TeachableParameters
        {
            // Filters by exact name, so only LeftBoundary and RightBoundary are returned, and only
            // those present on the object.
            get { return this.machineObject.Parameters.Where(p => "LeftBoundary".Equals(p.Name) || "RightBoundary".Equals(p.Name)); }
        }
    }
}
