/*
 * Builds a setup wizard for a set of PAL modules, sorted by description name and then by object
 * name. UpdatePages checks each module's model type and adds a matching setup page. Agitator
 * kinds, dilutors, valve drives, modules exposing IMinPenetrationDepthTarget and modules with the
 * IToolLcP capability get one page each, pretaught obstacles get two, and any other module gets
 * none. The last page, if it is a module setup page, is marked so it shows the close button.
 * Starting enters maintenance mode; closing unlocks robot resources and then leaves maintenance
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    public class SetupModulesWorkflow : ApplicationWorkflowBase
    {
        private readonly IEnumerable<IMachineObjectData> palModules;
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        public SetupModulesWorkflow(TerminalController controller, IEnumerable<IMachineObjectData> modules) : base(controller)
        {
            if (modules == null)
            {
                throw new ArgumentNullException("modules");
            }
            // OrderBy is deferred, so the sort runs again each time palModules is enumerated. That
            // happens twice for counting and once in the loop, and each run reflects the source
            // collection at that time.
            palModules = modules.OrderBy(p => p.DescriptionName).ThenBy(p => p.GetReference().ObjectName);
        }

        protected override void UpdatePages()
        {
            // Create one page per pal module.
            int totalCount = palModules.Count();
            // Each pretaught obstacle adds a second page, so it counts twice. For example, three
            // modules with one obstacle give a total of four.
            totalCount += palModules.Count(module => module.ToModelObject<PreTaughtObstacle>() != null);
            foreach (IMachineObjectData module in palModules)
            {
                SetupPalModulesScreenModel screenModel = null;
                // The checks run in this order and the first match wins, so a module that matches
                // several types gets only the first page kind.
                if (module.ToModelObject<Agitator>() != null 
                    || module.ToModelObject<GSTStirredAgitator>() != null 
                    || module.ToModelObject<GSTCooledAgitator>() != null 
                    || module.ToModelObject<GSTmVAP>() != null
                    || module.ToModelObject<GSTAgitator4x40mL>() != null)
                {
                    screenModel = new SetupAgitatorScreenModel(this, module)
                    { 
                        Title = String.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalCount)
                    };
                    AddPage(new SetupAgitatorScreenView(), screenModel);
                }

                else if (module.ToModelObject<Dilutor>() != null)
                {
                    screenModel = new SetupDilutorScreenModel(this, module)
                    {
                        Title = String.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalCount)
                    };
                    AddPage(new SetupDilutorScreenView(), screenModel);
                }

                else if (module.ToModelObject<PreTaughtObstacle>() != null)
                {
                    // The obstacle is set up in two steps, Origin then Extent. Each step has its
                    // own page, and PageCount has grown in between, so each page gets its own
                    // number.
                    screenModel = new SetupPretaughtObstacleScreenModel(this, module)
                    {
                        Title = String.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalCount),
                        SetupProcess = SetupProcess.Origin
                    };
                    AddPage(new SetupPretaughtObstacleScreenView(), screenModel);
                    screenModel = new SetupPretaughtObstacleScreenModel(this, module)
                    {
                        Title = String.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalCount),
                        SetupProcess = SetupProcess.Extent
                    };
                    AddPage(new SetupPretaughtObstacleScreenView(), screenModel);
                }

                else
                {
                    // These three kinds share SetupPalModulesScreenView. A module matching none of
                    // them leaves screenModel null and adds no page.
                    if (module.ToModelObject<ValveDrive>() != null)
                    {
                        screenModel = new SetupValveDriveScreenModel(this, module)
                        {
                            Title = String.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalCount)
                        };
                    }

                    else if (module.ToModelObject<IMinPenetrationDepthTarget>() != null)
                    {
                        screenModel = new SetupInjectorScreenModel(this, module)
                        {
                            Title = String.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalCount)
                        };
                    }

                    else if (module.MachineObjectDescription.HasCapability("IToolLcP"))
                    {
                        screenModel = new SetupToolLcPScreenModel(this, module)
                        {
                            Title = String.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalCount)
                        };
                    }

                    if (screenModel != null)
                    {
                        AddPage(new SetupPalModulesScreenView(), screenModel);
                    }
                }
            }

            //Show close button for the last ModuleSetup Page
            var finalPage = GetPage(PageCount - 1) as SetupPalModulesScreenModel;
            if (finalPage != null)
            {
                finalPage.SetAsLastPage();
            }
        }

        public override string Name
        {
            get { return "Setup PALmodules Workflow"; }
        }

        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null)
            {
                return false;
            }

            // Fails with the robot-busy message when maintenance mode cannot be entered. Unlike
            // the teach workflows, no robot resources are locked here.
            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            return true;
        }

        protected override void CloseWorkflowInternal()
        {
            Controller.UnlockRoboterResources();
            Controller.EndMaintenanceMode();
        }
    }
}
