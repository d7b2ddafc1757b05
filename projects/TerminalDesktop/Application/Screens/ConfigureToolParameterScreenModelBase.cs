namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// A base class that can be used for screens that will configure tool parameters.
    /// </summary>
    public abstract class ConfigureToolParameterScreenModelBase
        : WorkflowScreenModelBase
    {
        private IMachineObjectData tool;

        /// <summary>
        /// Primary ordered list of user actions. Initialized with Prev.
        /// </summary>
        private readonly List<IUserAction> userActions =
            new List<IUserAction>();

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ConfigureToolParameterScreenModelBase"/> class.
        /// </summary>
        /// <param name="workflowBase">
        /// A reference to the application workflow.
        /// </param>
        /// <param name="tool">
        /// The tool to be displayed.
        /// </param>
        protected ConfigureToolParameterScreenModelBase(
            ApplicationWorkflowBase workflowBase, IMachineObjectData tool)
            : base(workflowBase)
        {
            // A tool is required at construction, though the Tool setter later accepts null.
            if (tool == null)
            {
                throw new ArgumentNullException("tool");
            }

            this.tool = tool;

            // Replaces the list from the field initializer, so the screen starts with only the
            // previous-screen action; derived screens append their own.
            this.userActions = new List<IUserAction>()
                {
                    ActivatePreviousScreenUserAction,
                };
        }

        /// <summary>
        /// Gets or sets the tool.
        /// </summary>
        /// <value>The tool.</value>
        public IMachineObjectData Tool
        {
            get
            {
                return this.tool;
            }

            set
            {
                this.tool = value;
            }
        }

        /// <summary>
        /// Gets the user actions for userinput like next, previous and selections.
        /// </summary>
        /// <value>
        /// The user actions.
        /// </value>
        public override IEnumerable<IUserAction> UserActions
        {
            get { return this.userActions; }
        }
    }
}
