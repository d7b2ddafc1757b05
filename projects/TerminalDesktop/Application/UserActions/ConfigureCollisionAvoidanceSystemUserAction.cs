using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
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
    /// <summary>
    /// Defines the user action to configure a collision avoidance system at an EFEM.
    /// </summary>
    internal class ConfigureCollisionAvoidanceSystemUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ConfigureCollisionAvoidanceSystemUserAction).FullName);

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigureCollisionAvoidanceSystemUserAction"/> class.
        /// </summary>
        /// <param name="screenModel">Defines the <see cref="ModuleScreenModel"/> owning this action.</param>
        /// <param name="menuPath">Defines the menu-items path of this action.</param>
        /// <exception cref="ArgumentNullException"><paramref name="screenModel"/> is <c>null</c>.</exception>
        public ConfigureCollisionAvoidanceSystemUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_ConfigureCollisionAvoidanceSystem, menuPath)
        {
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            this.screenModel = screenModel;
        }

        /// <summary>
        /// Checks whether the specified role is authorized to execute, to use, or to set this action.
        /// </summary>
        /// <param name="role">Defines the role to be checked.</param>
        /// <returns><c>true</c> if the specified role is authorized; otherwise <c>false</c>.</returns>
        public override bool HasPermission(AccessLevels role)
        {
            // Any role containing Operator or Maintenance bits is permitted; other roles are
            // refused.
            return ((role & (AccessLevels.Operator | AccessLevels.Maintenance)) > 0);
        }

        /// <summary>
        /// Gets a value indicating whether this action is currently available.
        /// </summary>
        /// <value><c>true</c> if this instance is available; otherwise, <c>false</c>.</value>
        public override bool IsAvailable
        {
            get
            {
                TerminalController terminal = this.screenModel.Controller;

                // Offered only on editable screens that are not already in edit mode, and only to
                // permitted roles.
                if (terminal == null || !this.screenModel.CanBeEdited || this.screenModel.IsInEditMode)
                {
                    return false;
                }
                return this.HasPermission(terminal.UserRole);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this action is currently executable.
        /// </summary>
        /// <value><c>true</c> if this instance is executable; otherwise, <c>false</c>.</value>
        public override bool IsExecutable
        {
            get
            {
                if (this.screenModel.Controller == null)
                {
                    return false;
                }
                // No arm, calibration or utility-activity checks apply because this workflow does
                // not move a robot arm.
                return this.screenModel.IsMachineIdle() && !this.screenModel.IsInEditMode;
            }
        }

        /// <summary>
        /// Invokes the action.
        /// </summary>
        public override void Execute()
        {
            TerminalController terminalController = this.screenModel.Controller;
            if (terminalController == null)
            {
                return;
            }

            // The conversion runs outside the try, so a failure here is not caught by the
            // PalException handler below.
            CollisionAvoidanceSystem collisionAvoidanceSystem = this.screenModel.MachineObject.ToModelObject<CollisionAvoidanceSystem>();

            try
            {
                var workflow = new ConfigureCollisionAvoidanceSystemWorkflow(terminalController, collisionAvoidanceSystem)
                               {
                                   // The Collision avoidance system can be calibrated without a robot at the moment
                                   // Because there is not a robot affected by this usecase yet..
                                   RobotArmModel = terminalController.DefaultRobotArmModel
                               };

                terminalController.StartWorkflow(workflow);
            }
            catch (PalException ex)
            {
                // Workflow construction or start failures are only logged; the operator gets no
                // dialog.
                logger.ErrorException("Operation failed: ", ex);
            }
        }
    }
}
