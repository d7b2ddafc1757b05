using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// The user action manager is responsible for retrieving information about user actions, such as whether an
    /// action is available etc.
    /// As such this implementation is actually a helper class for IUserAction instances that needs to query property,
    /// e.g StateTransitionAction.
    /// </summary>
    public class UserActionManager : IUserActionManager
    {
        /// <summary>
        /// For actions that require MachineIdle this must be a TerminalController; otherwise the
        /// cast in CheckMachineIdle throws InvalidCastException.
        /// </summary>
        readonly ControllerBase controller;

        /// <summary>
        /// Creates an instance of the <see cref="UserActionManager"/> class.
        /// </summary>
        /// <param name="controller">The controller responsible for user actions.</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="controller"/> is null.</exception>
        internal UserActionManager(ControllerBase controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            this.controller = controller;
        }

        /// <summary>
        /// Resolves whether a specific action is available.
        /// </summary>
        /// <param name="action">The action to inspect.</param>
        /// <returns>True if <paramref name="action"/>is available in current state, false if not.</returns>
        public bool IsAvailable(IUserAction action)
        {
            // A null action is reported as unavailable rather than throwing.
            if (action == null)
            {
                return false;
            }

            return action.IsAvailable;
        }

        /// <summary>
        /// Resolves whether a specific action is executable.
        /// </summary>
        /// <param name="action">The action to inspect.</param>
        /// <returns>True if <paramref name="action"/>is executable in current state, false if not.</returns>
        public bool IsExecutable(IUserAction action)
        {
            if (action == null)
            {
                return false;
            }

            // The machine-state check comes first, and && skips action.IsExecutable when the state
            // forbids execution.
            return CheckExecutable(action) && action.IsExecutable;
        }

        /// <summary>
        /// Checks if this action should be disabled due to terminal state.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns>True if execution is allowed, false if not.</returns>
        private bool CheckExecutable(IUserAction action)
        {
            RequiredMachineState required = action.ExecutableConditions;

            bool result = true;

            // Only the MachineIdle flag is evaluated. Any other flag in ExecutableConditions
            // leaves the result true.
            if ((required & RequiredMachineState.MachineIdle) != 0)
            {
                result &= CheckMachineIdle();
            }

            return result;
        }

        /// <summary>
        /// Checks if the machine is in a state where we can enable a function.
        /// </summary>
        /// <returns>True if the function can be enabled, false otherwise.</returns>
        private bool CheckMachineIdle()
        {
            StateDescription stateDescription;

            try
            {
                stateDescription = ((TerminalController)controller).MachineState;
            }
            catch (PalOperationFailedException)
            {
                // A failed state query is treated as not idle, so the action is disabled instead
                // of raising an error.
                return false;
            }

            return stateDescription.IsMachineIdleOrWaiting;
        }

        /// <summary>
        /// Executes a user action.
        /// </summary>
        /// <param name="action">The action to execute.</param>
        public void Execute(IUserAction action)
        {
            // No null check here; the action is passed to the controller as it is.
            controller.ExecuteUserAction(action);
        }
    }
}
