using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// A user action whose body, availability and executability are delegates, set through the
    /// constructors or the properties (object initializers).
    /// </summary>
    public class GenericUserAction : IUserAction
    {
        private IEnumerable<string> menuPath = new string[0];
        private Func<bool> isAvailable = () => true;
        private Func<bool> isExecutable = () => true;

        /// <summary>
        /// Creates an action without body; the properties are set afterwards.
        /// </summary>
        public GenericUserAction()
        {
        }

        /// <summary>
        /// Creates an action that is always available and executable.
        /// </summary>
        public GenericUserAction(string actionName, string text, Action action)
        {
            Name = actionName;
            Text = text;
            ActionMethod = action;
        }

        /// <summary>
        /// Creates an action; <paramref name="isUserActionVisible"/> decides whether it is offered,
        /// <paramref name="isEnabled"/> whether it can run now.
        /// </summary>
        public GenericUserAction(string actionName, string text, Action action, Func<bool> isUserActionVisible, Func<bool> isEnabled)
            : this(actionName, text, action)
        {
            IsAvailableMethod = isUserActionVisible;
            IsExecutableMethod = isEnabled;
        }

        /// <summary>
        /// <see cref="IUserAction.Name"/>
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// <see cref="IUserAction.Text"/>
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// <see cref="IUserAction.Group"/>
        /// </summary>
        public int Group { get; set; }

        /// <summary>
        /// <see cref="IUserAction.MenuPath"/>; null becomes an empty path.
        /// </summary>
        public IEnumerable<string> MenuPath
        {
            get { return menuPath; }
            set { menuPath = value ?? new string[0]; }
        }

        /// <summary>
        /// <see cref="IUserAction.ActionMethod"/>
        /// </summary>
        public Action ActionMethod { get; set; }

        /// <summary>
        /// Sets the delegate behind <see cref="IsAvailable"/>; null means always available.
        /// </summary>
        public Func<bool> IsAvailableMethod
        {
            set { isAvailable = value ?? (() => true); }
        }

        /// <summary>
        /// Sets the delegate behind <see cref="IsExecutable"/>; null means always executable.
        /// </summary>
        public Func<bool> IsExecutableMethod
        {
            set { isExecutable = value ?? (() => true); }
        }

        /// <summary>
        /// <see cref="IUserAction.IsAvailable"/>
        /// </summary>
        public bool IsAvailable
        {
            get { return isAvailable(); }
        }

        /// <summary>
        /// <see cref="IUserAction.IsExecutable"/>
        /// </summary>
        public bool IsExecutable
        {
            get { return isExecutable(); }
        }

        /// <summary>
        /// <see cref="IUserAction.ExecutableConditions"/>
        /// </summary>
        public RequiredMachineState ExecutableConditions { get; set; }

        /// <summary>
        /// Every role may use a generic action; its delegates decide.
        /// </summary>
        public bool HasPermission(AccessLevels role)
        {
            return true;
        }

        /// <summary>
        /// Runs <see cref="ActionMethod"/>, if any.
        /// </summary>
        public void Execute()
        {
            Action action = ActionMethod;
            if (action != null)
            {
                action();
            }
        }

        public override string ToString()
        {
            return string.Format("[{0}: {1}]", GetType().Name, Name ?? "Unknown");
        }
    }
}
