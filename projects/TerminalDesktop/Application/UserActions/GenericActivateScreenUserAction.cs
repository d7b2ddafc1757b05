/*
 * Turns stored view and model types into a new screen when executed: each Execute creates fresh
 * instances through Activator.CreateInstance and hands them to the controller as the next screen.
 * The constructor checks both types up front, so a bad type fails at construction rather than at
 * click time. Availability and executability come from delegates that default to always true and
 * can be swapped through write-only setters. Permission is a numeric comparison of the caller's
 * role against the required role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Telbezo.Palplus.Base;

using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    public class GenericActivateScreenUserAction : IUserAction
    {

        /// <summary>
        /// Passes default(AccessLevels), the enum's zero value, as the required role; the
        /// four-argument constructor then overwrites the OperatorUser field initializer with it.
        /// </summary>
        public GenericActivateScreenUserAction(TerminalController controller, Type screenView, Type screenModel)
            : this(controller, screenView, screenModel, default(AccessLevels))
        {
        }

        #region Constructor/Destructor

        public GenericActivateScreenUserAction(TerminalController controller, Type screenView, Type screenModel, AccessLevels requiredRole)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            if (screenView == null)
            {
                throw new ArgumentNullException("screenView");
            }

            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            // The match is by the interface's simple Name only, so any interface called
            // IScreenView passes whatever its namespace. GetInterfaces also lists inherited
            // interfaces, so implementing it through a base type counts.
            if (screenView.GetInterfaces().FirstOrDefault(p => p.Name.Equals("IScreenView")) == null)
            {
                throw new ArgumentException("screenView has to implement the IScreenView Interface", "screenView");
            }

            if (screenModel.GetInterfaces().FirstOrDefault(p => p.Name.Equals("IScreenModel")) == null)
            {
                throw new ArgumentException("screenModel has to implement the IScreenModel Interface", "screenModel");
            }

            this.controller = controller;
            View = screenView;
            Model = screenModel;
            this.requiredRole = requiredRole;
        }

        #endregion Constructor/Destructor

        #region Attributes

        private int groupId;

        private TerminalController controller;

        private string name = "ActivateScreen";

        private string text = "ActivateScreen";

        private Func<bool> isAvailable = () => true;

        private Func<bool> isExecutable = () => true;

        private readonly AccessLevels requiredRole = AccessLevels.OperatorUser;

        private IEnumerable<string> menuPath = new string[0];

        #endregion Attributes

        #region Properties

        /// <summary>
        ///   The comparison id of a command.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        public int Group
        {
            get { return this.groupId; }
            set { this.groupId = value; }
        }

        public IEnumerable<string> MenuPath
        {
            get { return this.menuPath; }
            // A null assignment is stored as an empty array, so callers can always enumerate
            // MenuPath without a null check.
            set { this.menuPath = value ?? new string[0]; }
        }

        public bool IsAvailable
        {
            // The delegate runs on every read, so the value can change between reads without any
            // notification.
            get { return this.isAvailable(); }
        }

        public Func<bool> IsAvailableMethod
        {
            set { this.isAvailable = value; }
        }

        public bool IsExecutable
        {
            get { return this.isExecutable(); }
        }

        public Func<bool> IsExecutableMethod
        {
            set { this.isExecutable = value; }
        }

        public RequiredMachineState ExecutableConditions
        {
            get;
            set;
        }

        public Action ActionMethod
        {
            get;
            set;
        }

        public bool HasPermission(AccessLevels role)
        {
            // Relies on the numeric order of AccessLevels. For example, if the required role is
            // the zero default, any role whose value is zero or more passes.
            return (role >= this.requiredRole);
        }

        

        private Type View
        {
            get;
            set;
        }

        private Type Model
        {
            get;
            set;
        }

        #endregion Properties

        #region Operations

        public void Execute()
        {
            // New instances are created on every call and need a public parameterless constructor;
            // otherwise CreateInstance throws. If an instance does not cast to the interface, as
            // yields null and nothing is activated.
            IScreenModel model = Activator.CreateInstance(Model) as IScreenModel;
            IScreenView view = Activator.CreateInstance(View) as IScreenView;
            if (view != null && model != null)
            {
                controller.ActivateNextScreen(view, model);
            }
        }

        #endregion Operations
    }
}
