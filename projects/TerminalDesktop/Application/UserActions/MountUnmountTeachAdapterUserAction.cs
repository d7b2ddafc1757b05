/*
 * Offers a menu action that starts the workflow for mounting or unmounting a teach adapter on a
 * robot arm. The action is listed only when the screen's machine object can be viewed as a tool
 * teaching strategy set to use the teaching adapter, and that tool is currently mounted on some
 * arm. It can run only while the machine is idle, a left robot arm exists, and neither a utility
 * activity nor edit mode is active. Running it hands the matching arm to a new workflow and lets
 * the controller start it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class MountUnmountTeachAdapterUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(MountUnmountTeachAdapterUserAction).FullName);

        /// <summary>
        /// Rejects a missing screen model or one without a machine object, so the properties below
        /// can dereference MachineObject without further null checks.
        /// </summary>
        public MountUnmountTeachAdapterUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_MountUnmountTeachAdapter, menuPath)
        {
            if (screenModel == null) throw new ArgumentNullException("screenModel");
            if (screenModel.MachineObject == null)
                throw new ArgumentException(TARGET);
            this.screenModel = screenModel;
        }

        #region implement IUserAction

        /// <summary>
        /// Returns true when the action is an available action in the current context.
        /// </summary>
        /// <value>Availability</value>
        public override bool IsAvailable
        {
            get
            {
                var controller = screenModel.Controller;
                if (controller != null)
                {
                    // Null when the machine object cannot be viewed as a teaching strategy, in
                    // which case the action is not listed.
                    var priorToolTeachingStrategy = screenModel.MachineObject.ToModelObject<IToolTeachingStrategy>();
                    if (priorToolTeachingStrategy != null && priorToolTeachingStrategy.UseTeachingAdapter.Value)
                    {
                        // the selected Machine Object can be mounted at the arm
                        if (controller.RobotArmModels.Any(robotArm => robotArm.IsToolMounted && robotArm.MountedTool.GetReference().Equals(priorToolTeachingStrategy.GetReference())))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        
        /// <summary>
        /// Returns true if the action is executable in the current context.
        /// </summary>
        /// <value>Executability</value>
        public override bool IsExecutable
        {
            get
            {
                var controller = screenModel.Controller;
                return (controller != null)
                    && screenModel.IsMachineIdle() &&
                       controller.RobotResources.HasLeftRobotArm && !screenModel.IsUtilityActivityRunning && !screenModel.IsInEditMode;
            }
        }

        /// <summary>
        /// Execute the action. 
        /// </summary>
        public override void Execute()
        {
            var controller = screenModel.Controller;
            if (controller != null)
            {
                try
                {
                    MountUnmountTeachAdapterWorkflow workflow = new MountUnmountTeachAdapterWorkflow(controller);
                    // Picks the first arm whose mounted tool has the same reference as the
                    // screen's machine object; if none matches, FirstOrDefault yields null and
                    // that is what the workflow receives.
                    workflow.RobotArmModel = controller.RobotArmModels.FirstOrDefault(robotArm => robotArm.IsToolMounted && robotArm.MountedTool.GetReference().Equals(screenModel.MachineObject.GetReference()));
                    controller.StartWorkflow(workflow);
                }
                catch (PalException ex)
                {
                    // Failures while building or starting the workflow are only logged; the user
                    // gets no dialog.
                    logger.Error(CultureInfo.InvariantCulture, "internal error: {0}", ex.Message);
                }
            }
        }

        #endregion
    }
}
