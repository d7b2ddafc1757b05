using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Fills the shell's menu with the <see cref="IScreenModel.UserActions"/> of a screen, in their
    /// order, with a separator wherever the group changes, and sets its default action.
    /// </summary>
    public class DefaultScreenMenuBuilder : IScreenMenuBuilder
    {
        private readonly IScreenModel screenModel;

        public DefaultScreenMenuBuilder(IScreenModel screenModel)
        {
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            this.screenModel = screenModel;
        }

        /// <summary>
        /// <see cref="IScreenMenuBuilder.Build"/>
        /// </summary>
        public void Build()
        {
            ControllerBase controller = screenModel.Controller;
            if (controller == null || controller.TerminalShell == null)
            {
                return;
            }

            ITerminalShell menu = controller.TerminalShell;
            menu.ClearMenu();

            bool first = true;
            int currentGroup = 0;
            foreach (IUserAction action in screenModel.UserActions)
            {
                if (action == null)
                {
                    continue;
                }

                // The entry's text ends the path below its sub menus.
                List<string> path = new List<string>(action.MenuPath ?? new string[0]);
                path.Add(action.Text ?? string.Empty);

                bool separate = !first && action.Group != currentGroup;
                currentGroup = action.Group;
                first = false;

                menu.AddToMenu(path, separate, action);
            }

            IUserAction defaultAction = screenModel.DefaultUserAction;
            if (defaultAction != null)
            {
                menu.SetDefaultAction(defaultAction);
            }
        }
    }
}
