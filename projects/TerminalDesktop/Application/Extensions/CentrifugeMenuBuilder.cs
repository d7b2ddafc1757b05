using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;
using Telbezo.Palplus.PalPlusObjects.Activities;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    /// <summary>
    /// Builds the terminal menu for centrifuges. Ordinary commands come first, split by group.
    /// Utility activities follow in a fixed order, and any others come after them.
    /// </summary>
    internal class CentrifugeMenuBuilder : ITerminalMachineObjectMenuBuilder
    {
        /// <summary>
        /// Gets the set of machine objects this extension targets.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                yield return MachineObjectReference.FromCapability("ICentrifuge");
            }
        }

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        public UIFramework.IScreenModel ScreenModel { get; set; }

        /// <summary>
        /// Sets the menu order of known utility activities. Names missing from the screen are
        /// skipped. Utility actions not listed here are appended after these.
        /// </summary>
        private IEnumerable<string> UtilityActivityOrder
        {
            get
            {
                yield return HomeCentrifugeUtility.TypeName;
                yield return StartCentrifuge8x2mLUtility.TypeName;
                yield return StartCentrifugeCombiUtility.TypeName;
                yield return StopCentrifugeUtility.TypeName;
                yield return OpenCentrifugeCoverUtility.TypeName;
                yield return CloseCentrifugeCoverUtility.TypeName;
                yield return DisableCentrifugeRotorUtility.TypeName;
                yield return SwitchCentrifugePositionUtility.TypeName;
                yield return ResetCentrifugationCycleCountUtility.TypeName;
                yield return ResetCentrifugeEmergencyShutdownUtility.TypeName;
            }
        }

        /// <summary>
        /// Builds the machine object menu.
        /// </summary>
        public void Build()
        {
            if (ScreenModel == null
                || ScreenModel.Controller == null
                || ScreenModel.Controller.TerminalShell == null)
            {
                // No menu shell, nothing to populate
                return;
            }

            UIFramework.ITerminalShell menu = ScreenModel.Controller.TerminalShell;
            // Clears the menu first so that a rebuild does not add every entry a second time.
            menu.ClearMenu();

            // A null action fails the "is" test, so the null check is what keeps it out of this
            // list. The loop below therefore sees no null.
            var menuCommands = ScreenModel.UserActions.Where(a => a != null && !(a is ExecuteUtilityActivityUserAction)).ToList();
            // ToDictionary requires every utility action to have a unique, non-null Name. A
            // duplicate or null name throws here.
            var utilityCommands = ScreenModel.UserActions.Where(a => a is ExecuteUtilityActivityUserAction).ToDictionary(a => a.Name);

            // Starting with the first command's group means the first entry gets no separator.
            // The -1 is only used when the list is empty.
            int currentGroup = menuCommands.Count > 0 ? menuCommands[0].Group : -1;
            foreach (UIFramework.IUserAction command in menuCommands)
            {
                List<string> menuPath = new List<string>(command.MenuPath ?? new string[0]);

                // Add the name of the command at the end of the path
                menuPath.Add(command.Text ?? string.Empty);

                // A separator is added only when the group changes, so entries of one group
                // must be adjacent. For example, groups 1,1,2,1 produce separators before the
                // 2 and before the last 1.
                bool separateFromPrecedingGroup = false;
                if (command.Group != currentGroup)
                {
                    separateFromPrecedingGroup = true;
                    currentGroup = command.Group;
                }

                menu.AddToMenu(menuPath, separateFromPrecedingGroup, command);
            }

            // Always divides ordinary commands from utility activities, even when either set is
            // empty.
            menu.AddMenuSeparator();

            //----------------------utility activities---------------------, sorted according to predefined order
            foreach (string orderName in UtilityActivityOrder)
            {
                UIFramework.IUserAction command;
                if (utilityCommands.TryGetValue(orderName, out command))
                {
                    List<string> menuPath = new List<string>(command.MenuPath ?? new string[0]);

                    // Add the name of the command at the end of the path
                    menuPath.Add(command.Text ?? string.Empty);

                    menu.AddToMenu(menuPath, false, command);
                    // Removing the matched entry keeps the loop below from adding it a second
                    // time.
                    utilityCommands.Remove(orderName);
                }
            }

            //append the rest: ad-hoc utility commands
            foreach (UIFramework.IUserAction command in utilityCommands.Values)
            {
                // Ad-hoc utility actions are neither sorted nor separated from the ordered ones.
                List<string> menuPath = new List<string>(command.MenuPath ?? new string[0]);

                // Add the name of the command at the end of the path
                menuPath.Add(command.Text ?? string.Empty);

                menu.AddToMenu(menuPath, false, command);
            }
            //-------------------utility activities-------------------------------

            UIFramework.IUserAction defaultCommand = ScreenModel.DefaultUserAction;

            if (defaultCommand != null)
            {
                menu.SetDefaultAction(defaultCommand);
            }
        }
    }
}
