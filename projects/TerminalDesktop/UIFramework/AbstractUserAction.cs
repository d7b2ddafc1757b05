/*
 * Supplies the common state of a user action: its name, display text, menu path and group, plus
 * default availability, executability and permission that subclasses may override. Execute is left
 * to subclasses. A helper resolves which robot arm model an action should work on. On single-head
 * robots it takes the controller's default arm. On dual-head robots it takes the arm that matches,
 * contains or carries the screen model's machine object as its mounted tool.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Base implementation of <see cref="IUserAction"/>.
    /// </summary>
    public abstract class AbstractUserAction : IUserAction
    {
        protected internal const string TARGET = "machineObject";
        protected internal const string ROBOT_ARM = "robotArm";
        private readonly IEnumerable<string> menuPath;
        /// <summary>
        /// Used by TryGetRobotArmModel to reach the controller and the current machine object.
        /// While it is null, that method finds no arm.
        /// </summary>
        protected ModuleScreenModel screenModel;
        private string name;
        private string text;
        private int groupId;

        /// <summary>
        /// Initializes a new instance of the AbstractUserAction class.
        /// </summary>
        protected AbstractUserAction(string name, IEnumerable<string> menuPath)
            : this(name, name, menuPath, 0)
        {
        }

        protected AbstractUserAction(string name, IEnumerable<string> menuPath, int groupId)
            : this(name, name, menuPath, groupId)
        {
        }

        /// <summary>
        /// Name and menu path must not be null, but text may be. The shorter overloads use the name
        /// as text, and group 0 when no group is given.
        /// </summary>
        protected AbstractUserAction(string name, string text, IEnumerable<string> menuPath, int groupId)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (menuPath == null)
            {
                throw new ArgumentNullException("menuPath");
            }

            this.name = name;
            this.text = text;
            this.menuPath = menuPath;
            this.groupId = groupId;
        }

        /// <summary>
        /// <see cref="IUserAction.Group"/>
        /// </summary>
        public int Group
        {
            get { return groupId; }
            set { groupId = value; }
        }

        /// <summary>
        /// <see cref="IUserAction.MenuPath" />
        /// </summary>
        public IEnumerable<string> MenuPath
        {
            get { return menuPath; }
        }

        /// <summary>
        /// <see cref="IUserAction.Name" />
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// <see cref="IUserAction.Text" />
        /// </summary>
        public virtual string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// <see cref="IUserAction.IsAvailable" />
        /// </summary>
        public virtual bool IsAvailable
        {
            get { return true; }
        }


        /// <summary>
        /// <see cref="IUserAction.IsExecutable" />
        /// </summary>
        public virtual bool IsExecutable
        {
            get { return true; }
        }

        /// <summary>
        ///  <see cref="IUserAction.ExecutableConditions" />
        /// </summary>
        public virtual RequiredMachineState ExecutableConditions { get; protected set; }

        /// <summary>
        /// Grants every access level unless a subclass overrides it.
        /// </summary>
        public virtual bool HasPermission(AccessLevels role)
        {
            return true;
        }

        /// <summary>
        ///  <see cref="IUserAction.Execute" />
        /// </summary>
        public abstract void Execute();

        public Action ActionMethod { get; set; }

        /// <summary>
        /// Return a string representation of the action that can ease debugging, logging, etc...
        /// </summary>
        /// <returns>A string representation of the action.</returns>
        public override string ToString()
        {
            // Uses the runtime type name and falls back to Unknown when the name was set to null.
            // For example, a SaveAction named Save gives [SaveAction: Save].
            return string.Format("[{0}: {1}]", GetType().Name, name ?? "Unknown");
        }

        /// <summary>
        /// Returns false with a null model when there is no screen model or controller. On a
        /// dual-head robot it also returns false when the screen model has no machine object or no
        /// arm model matches it.
        /// </summary>
        protected virtual bool TryGetRobotArmModel(out IRobotArmModel robotArmModel)
        {
            robotArmModel = null;

            if (screenModel != null && screenModel.Controller != null)
            {
                TerminalController controller = screenModel.Controller;

                // A single-head robot always uses the default arm model, without looking at the
                // machine object.
                if (!controller.RobotResources.IsDualHeadRobot)
                {
                    robotArmModel = controller.DefaultRobotArmModel;
                    return true;
                }

                if (screenModel.MachineObject != null)
                {
                    IMachineObjectData target = screenModel.MachineObject;
                    // The first arm model in RobotArmModels that matches wins, so arm order
                    // decides between several matching arms.
                    foreach (IRobotArmModel model in controller.RobotArmModels)
                    {
                        if (model.GetRobotArm().GetReference().Equals(target.GetReference()) || IsTargetPartOfRobotArm(model, target))
                        {
                            robotArmModel = model;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private bool IsTargetPartOfRobotArm(IRobotArmModel robotArmModel, IMachineObjectData target)
        {
            // Matches when the target's reference equals the arm's own, when the arm model's
            // IsPartOf check accepts it, or when the target is the arm's mounted tool.
            return robotArmModel.GetRobotArm().GetReference().Equals(target.GetReference())
                || robotArmModel.IsPartOf(target.GetReference())
                || IsTargetMountedTool(robotArmModel, target);
        }

        private bool IsTargetMountedTool(IRobotArmModel robotArmModel, IMachineObjectData target)
        {
            // Only targets whose description has the ITool capability are compared, and only
            // against a tool currently mounted on the arm.
            if (target.MachineObjectDescription.HasCapability("ITool"))
            {
                IMachineObjectData mountedTool = robotArmModel.MountedTool;
                if (mountedTool != null)
                {
                    return mountedTool.GetReference().Equals(target.GetReference());
                }
            }

            return false;
        }
    }
}
