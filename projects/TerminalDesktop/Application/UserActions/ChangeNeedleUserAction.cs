/*
 * Checks that a needle change can start on the module shown by the screen model, then either
 * starts a ChangeNeedleWorkflow directly or opens a robot-arm selector that carries that workflow.
 * Execute runs its checks in a fixed order: a controller must exist, at least one robot arm must
 * be present, the smart syringe under the module's tool must have a needle flange type outside
 * NOT_SUPPORTED_FLANGE_TYPE, and every robot arm, after a reload, must be calibrated and homed.
 * Each failed check shows an error dialog, except a missing controller, which returns without
 * feedback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// The change needle action setup a change needle workflow.
    /// </summary>
    internal class ChangeNeedleUserAction : AbstractUserAction
    {
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Create a new instance of the change needle user action.
        /// </summary>
        /// <param name="screenModel">Model of the screen, where the menu will be placed.</param>
        /// <param name="menuPath">Path of the action inside the user menu.</param>
        public ChangeNeedleUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_ChangeNeedle, menuPath)
        {
            // Every member reads the stored screen model, so a null one is refused here rather
            // than failing on first use.
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            // The module's machine object is searched for the smart syringe and handed to the
            // workflow, so the action cannot be built without it.
            if (screenModel.MachineObject == null)
            {
                throw new ArgumentException(TARGET);
            }

            this.screenModel = screenModel;
        }


        //-----------------------------------------------------------------------------
        /// <summary>
        /// This action requires at least the access level <see cref="AccessLevels.Operator"/>!
        /// </summary>
        public override bool HasPermission(AccessLevels role)
        {
            // True when the role value shares any of its three lowest bits with 7: a value of 4
            // gives 4 & 7 = 4 and passes, a value of 8 gives 0 and fails.
            return ((int)role & 7) > 0;
        }


        //-----------------------------------------------------------------------------
        public override bool IsAvailable
        {
            get
            {
                var controller = this.screenModel.Controller;
                return controller != null && this.HasPermission(controller.UserRole);
            }
        }


        //-----------------------------------------------------------------------------
        public override bool IsExecutable
        {
            get
            {
                var controller = this.screenModel.Controller;
                // Only the left arm is tested here, while Execute accepts either arm.
                return controller != null
                        && this.screenModel.IsMachineIdle()
                        && controller.RobotResources.HasLeftRobotArm
                        && !screenModel.IsUtilityActivityRunning
                        && !this.screenModel.IsInEditMode;
            }
        }


        //-----------------------------------------------------------------------------
        public override void Execute()
        {
            var controller = this.screenModel.Controller;
            if (controller == null)
            {
                return;
            }

            if (!(controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm))
            {
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                                   ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                return;
            }

            string syringeType;
            // syringeType carries the syringe's product number into the message, so the dialog
            // names the rejected syringe.
            if (!IsFlangeTypeSupported(out syringeType))
            {
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                                             ModelTranslations.FormatMessage(MessagesKeys.MessagePlungerInNeedleNotSupported, syringeType));
                return;
            }

            IRobotArmModel robotArmModel;

            // A failed lookup is only logged and execution goes on; the null check further down
            // decides between a direct start and the selector.
            if (!TryGetRobotArmModel(out robotArmModel))
            {
                logger.Info(string.Format(CultureInfo.InvariantCulture, "Class '{0}': Couldn't resolve robot-arm!",
                                               GetType().Name));
            }

            // Every arm is reloaded and its flags fetched again, so the test below works on
            // freshly retrieved calibration and homing state.
            foreach (var robotArm in controller.RobotArmModels)
            {
                robotArm.Reload();
                robotArm.RetrieveCalibrationAndHomingFlags();
            }

            // All returns true on an empty sequence, so a controller without arm models passes
            // this test.
            if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
            {
                if (robotArmModel == null)
                {
                    var view = new RobotResourcesSelectorView();
                    // The selector gets a workflow without an arm, lists left and right and
                    // preselects index 0, the left arm. The local screenModel hides the field in
                    // this block, which is why the field is reached through this.
                    var screenModel = new RobotResourcesSelectorViewModel(new ChangeNeedleWorkflow(controller, this.screenModel.MachineObject))
                    {
                        SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                        DefaultSelection = 0
                    };

                    controller.ActivateNextScreen(view, screenModel);
                }
                else
                {
                    // In this branch screenModel means the field again, because the local of the
                    // other branch is out of scope.
                    var workflow = new ChangeNeedleWorkflow(controller, screenModel.MachineObject) { RobotArmModel = robotArmModel };
                    controller.StartWorkflow(workflow);
                }
            }
            else
            {
                // Any uncalibrated arm yields the not-calibrated message, even if others are
                // unhomed; not-homed appears only when every arm is calibrated.
                var message = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated) ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                                                                                                : ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
            }
        }


        //-----------------------------------------------------------------------------
        private bool IsFlangeTypeSupported(out string syringeType)
        {
            // Returns true only when a smart syringe is found and its flange type is set and not
            // listed as unsupported. A missing controller, tool, smart-syringe child or flange
            // type returns false, which Execute reports as unsupported with syringeType still
            // empty.
            syringeType = string.Empty;
            var controller = this.screenModel.Controller;
            if (controller != null)
            {
                var tool = this.screenModel.MachineObject.ToModelObject<IToolWithSmartInterface>();
                if (tool != null)
                {
                    // The first child whose description name matches is taken as the smart
                    // syringe.
                    var smartSyringeReference = tool.Children.FirstOrDefault(child => child.DescriptionName.Equals("SmartSyringeDescription"));

                    if (smartSyringeReference != null)
                    {
                        // The child is only a reference, so the full machine object is fetched
                        // through the data service before conversion.
                        var smartSyringe = controller.MachineServices.DataService.GetMachineObject(smartSyringeReference).ToModelObject<ISmartSyringe>();
                        if (smartSyringe != null && smartSyringe.NeedleFlangeType.HasValue)
                        {
                            syringeType = smartSyringe.ProductNumber.ValueOrDefault;
                            // Compares the integer value of each listed type with the syringe's
                            // value, so a female or male Luer flange returns false.
                            return NOT_SUPPORTED_FLANGE_TYPE.All(flangeType => (int)flangeType != smartSyringe.NeedleFlangeType.Value);
                        }
                    }

                }
            }
            return false;
        }

        // Members
        //-----------------------------------------------------------------------------
        private static readonly NeedleFlangeType[] NOT_SUPPORTED_FLANGE_TYPE = new[] { NeedleFlangeType.FemaleLuer, NeedleFlangeType.MaleLuer };

        private static readonly Logger logger = LogManager.GetLogger(typeof(ChangeNeedleUserAction).FullName);
    }
}
