/*
 * Builds and runs a paged workflow for teaching park slots with a robot arm, either for one tool
 * station or for every station of a park station model. toolSlots maps each park slot to its
 * station and yields one teach page per slot. A mount-tool page comes first when the arm has no
 * tool, and a closing instruction page comes last. Starting enters maintenance mode, locks the
 * arm, clears its tool access flag and opens an executor session; closing ends the session,
 * unlocks the arm and leaves maintenance mode. RobotArmModel must be set before pages are built or
 * the workflow starts, since both use it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    public class TeachParkstationWorkflow : TeachingWorkflowBase, IAssignRobotResource
    {
        #region Fields

        private readonly ParkStationModel parkStationModel;
        private IRobotArmModel robotArmModel;

        /// <summary>
        /// The key is a park slot and the value is its owning station; Add throws ArgumentException
        /// if a slot is listed twice, for example when the same station is passed twice.
        /// </summary>
        private readonly Dictionary<IMachineObjectData, IMachineObjectData> toolSlots
               = new Dictionary<IMachineObjectData, IMachineObjectData>();

        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// Text for the closing page; replacing it through InfoText_LastPage takes effect only for
        /// pages built afterwards.
        /// </summary>
        private string infoText_LastPage = TerminalResources.InfoText_FinishTeachParkstation;

        #endregion

        


        #region Constructor(s)

        /// <summary>
        /// Teaches only the slots of the given station, using the controller's park station model.
        /// </summary>
        public TeachParkstationWorkflow(TerminalController controller, IMachineObjectData toolStation)
            : base(controller)
        {
            if (toolStation == null) throw new ArgumentNullException("toolStation");

            parkStationModel = controller.ParkStationModel;

            InitializeInternal(new IMachineObjectData[] { toolStation });

            LoweredToMinRetrHeight = false;
        }

        /// <summary>
        /// Teaches the slots of every station that the given model returns.
        /// </summary>
        public TeachParkstationWorkflow(TerminalController controller, ParkStationModel parkStationModel)
            : base(controller)
        {
            if (parkStationModel == null) throw new ArgumentNullException("parkStationModel");

            this.parkStationModel = parkStationModel;

            InitializeInternal(parkStationModel.GetAllParkStations());

            LoweredToMinRetrHeight = false;
        }

       
        #endregion
        #region Properties

        public IRobotArmModel RobotArmModel { set { robotArmModel = value; } }

        public string InfoText_LastPage { set { infoText_LastPage = value; } }

     #endregion

      
        #region Methods

        private void InitializeInternal(IEnumerable<IMachineObjectData> toolStations)
        {
            toolSlots.Clear();
            foreach (IMachineObjectData toolStation in toolStations)
            
                foreach (IMachineObjectData parkSlot in parkStationModel.GetParkSlots(toolStation))
               
                    toolSlots.Add(parkSlot, toolStation);
                
            
        }

        #region Overrides

        protected override void UpdatePages()
        {
            // The total is one page per slot plus the closing page, and the mount page adds one
            // more; with 3 slots and no tool mounted it is 5. Each title numbers its page as
            // PageCount + 1 at the moment the page is added.
            int pageCount = toolSlots.Count() + 1;
            parkStationModel.Reload();
            // The mount page is added first, and only when the arm is valid and has no tool
            // mounted.
            if (robotArmModel.IsValid && !robotArmModel.IsToolMounted)
            {
                pageCount++;
                var view = new MountUnmountToolScreenView();
                var screenModel = new MountUnmountToolScreenModel(this, TerminalResources.StatusText_TeachParkstation, TerminalResources.TitleDescription_MountTool)
                {
                    RobotArmModel = robotArmModel,
                    ParkstationModel = parkStationModel,
                    Title = String.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, pageCount),
                    
                };
                AddPage(view, screenModel);
            }

            foreach (KeyValuePair<IMachineObjectData, IMachineObjectData> slot in toolSlots)
            {
                var view = new ParkstationTeachScreenView
                {
                 
                };
                // TeachTool is set to whatever tool is mounted now; when a mount page comes first,
                // NavigateNext overwrites it once the tool is mounted.
                var screenModel = new ParkstationTeachScreenModel(this, slot.Key)
                {
                    RobotArmModel = robotArmModel,
                    ParkstationModel = parkStationModel,
                    Title = String.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, pageCount),
                    TeachTool = robotArmModel.MountedTool,
                    ParkStation = slot.Value,
                };

                AddPage(view, screenModel);
            }

            var infoView = new InstructionScreenViewBase
            {
              
            };
            var infoScreenModel = new InstructionScreenModelBase(this,
                                                                 TerminalResources.TitleDescription_TeachWorkflowFinish,
                                                                 TerminalResources.StatusText_TeachParkstation,
                                                                 infoText_LastPage)
            {
                Title = String.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, pageCount),
                RobotArmModel = robotArmModel,
            };
            AddPage(infoView, infoScreenModel);
        }

        public override NavigateAction NavigateNext()
        {
            // Leaving the mount page copies the newly mounted tool into every teach page, since
            // those pages were built before mounting.
            if (ActivePageIndex == 0 && ActivePage is MountUnmountToolScreenModel)
            {
                for (int i = 1; i < PageCount; i++)
                {
                    var screenModel = GetPage(i) as ParkstationTeachScreenModel;
                    if (screenModel != null)
                        screenModel.TeachTool = robotArmModel.MountedTool;
                }
            }
            return base.NavigateNext();
        }

        public override bool CanActivatePreviousPage
        {
            get
            {
                // Once past the mount page, the user cannot go back to it.
                if (GetPage(ActivePageIndex - 1) is MountUnmountToolScreenModel)
                    return false;
                return base.CanActivatePreviousPage;
            }
        }

        public override string Name
        {
            // This name is also used as the executor session name when the workflow starts.
            get { return "Teach Parkstation(s) Workflow"; }
        }

        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = this.Controller;
            if (controller == null) return false;

            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // If locking fails, maintenance mode is ended before returning, so a failed start
            // leaves neither held.
            if (!controller.LockRoboterResources(new IRobotArmModel[] { robotArmModel }))
            {
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell,controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }


            // Only these two arm types have their tool access flag cleared; other models are left
            // as they are.
            if (robotArmModel is RobotArmRtcModel)
            {
                ((RobotArmRtcModel)robotArmModel).SetToolAccessFlag(false);
            }
            else if (robotArmModel is RobotArmRsiModel)
            {
                ((RobotArmRsiModel)robotArmModel).SetToolAccessFlag(false);
            }
            
            controller.GetAppropriateExecutor(robotArmModel).StartSession(this.Name);
            
            return true;
        }

        protected override void CloseWorkflowInternal()
        {
            // Undoes the steps of StartWorkflowInternal in reverse order.
            this.Controller.GetAppropriateExecutor(this.robotArmModel).EndSession();
            this.Controller.UnlockRoboterResources();
            this.Controller.EndMaintenanceMode();
        }

        public override IMachineObjectData GetNextWorkflowMachineObject()
        {
            // Only a teach page carries a machine object; a mount or closing page yields null.
            var screenModel = GetPage(ActivePageIndex + 1) as ParkstationTeachScreenModel;
            if (screenModel == null) return null;
            return screenModel.MachineObject;
        }

        public override IMachineObjectData GetPreviousWorkflowMachineObject()
        {
            var screenModel = GetPage(ActivePageIndex - 1) as ParkstationTeachScreenModel;
            if (screenModel == null) return null;
            return screenModel.MachineObject;
        }

        #endregion
        #endregion
    }
}
