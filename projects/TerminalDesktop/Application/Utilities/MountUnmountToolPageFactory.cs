/*
 * Builds the tool mount or unmount screen that suits the concrete type of the robot arm model.
 * Callers set Activity, Title, StatusText and Tool before calling CreateModel, which copies them
 * into the screen model. CreateView runs the same type tests in the same order, so the view and
 * the model come from the same branch. An arm model that matches none of the type tests gets null
 * from both methods.
 */
using System;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    public class MountUnmountToolPageFactory
    {
        private readonly ApplicationWorkflowBase workflow;
        private readonly IRobotArmModel robotArmModel;
        private readonly ParkStationModel parkStationModel;

        public MountUnmountToolPageFactory(ApplicationWorkflowBase workflow, IRobotArmModel robotArmModel, ParkStationModel parkStationModel)
        {
            if (workflow == null)
            {
                throw new ArgumentNullException("workflow");
            }
            if (robotArmModel == null)
            {
                throw new ArgumentNullException("robotArmModel");
            }
            if (parkStationModel == null)
            {
                throw new ArgumentNullException("parkStationModel");
            }

            this.workflow = workflow;
            this.robotArmModel = robotArmModel;
            this.parkStationModel = parkStationModel;
        }

        /// <summary>
        /// CreateModel reads these properties when it is called; changing them afterwards does not
        /// affect a model already created.
        /// </summary>
        public MountUnmountTool Activity { get; set; }
        public string Title { get; set; }
        public string StatusText { get; set; }
        public IMachineObjectData Tool { get; set; }

        public IScreenView CreateView()
        {
            if (this.robotArmModel is RobotArmRtcModel)
            {
                return new MountUnmountToolScreenView();
            }
            else if (this.robotArmModel is RobotArmRsiModel)
            {
                return new ChangeToolOrSyringeScreenView();
            }
            else if (this.robotArmModel is RobotArmLsiModel)
            {
                throw new NotImplementedException();
            }
            else if (this.robotArmModel is RobotArmDsiModel)
            {
                throw new NotImplementedException();
            }
            return null;
        }

        public IScreenModel CreateModel()
        {
            if (this.robotArmModel is RobotArmRtcModel)
            {
                // Any Activity other than Mount gets the unmount title; a non-empty Title set by
                // the caller replaces it just below.
                string title = this.Activity == MountUnmountTool.Mount ? TerminalResources.TitleDescription_MountTool : TerminalResources.TitleDescription_UnmountTool;
                // A null StatusText is passed on as an empty string.
                MountUnmountToolScreenModel screenModel = new MountUnmountToolScreenModel(this.workflow, this.StatusText ?? string.Empty, title) { RobotArmModel = this.robotArmModel, ParkstationModel = this.parkStationModel };
                if (!string.IsNullOrEmpty(this.Title))
                {
                    screenModel.Title = this.Title;
                }
                // Tool is assigned only when set, so otherwise the screen model keeps its own
                // value.
                if (this.Tool != null)
                {
                    screenModel.Tool = this.Tool;
                }
                return screenModel;
            }
            else if (this.robotArmModel is RobotArmRsiModel)
            {
                string description;
                // Unmount gives the unmount title as description, and any value other than Mount
                // or Unmount gives the manual tool change text.
                switch (this.Activity)
                {
                    case MountUnmountTool.Mount:
                        description = TerminalResources.TitleDescription_MountTool;
                        break;
                    case MountUnmountTool.Unmount:
                        description = TerminalResources.TitleDescription_UnmountTool;
                        break;
                    default:
                        description = TerminalResources.InfoText_ChangeToolManually;
                        break;
                }
                // This screen model always gets MoveToHome set to false and receives the Activity
                // itself.
                ChangeToolOrSyringeScreenModel screenModel = new ChangeToolOrSyringeScreenModel(this.workflow, this.StatusText ?? string.Empty, description) { MoveToHome = false, Activity = this.Activity, RobotArmModel = this.robotArmModel };
                if (!string.IsNullOrEmpty(this.Title))
                {
                    screenModel.Title = this.Title;
                }
                if (this.Tool != null)
                {
                    screenModel.Tool = this.Tool;
                }
                return screenModel;
            }
            else if (this.robotArmModel is RobotArmLsiModel)
            {
                throw new NotImplementedException();
            }
            else if (this.robotArmModel is RobotArmDsiModel)
            {
                throw new NotImplementedException();
            }
            return null;
        }
    }
}
