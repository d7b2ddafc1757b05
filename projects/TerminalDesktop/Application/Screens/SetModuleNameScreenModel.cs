/*
 * Collects a new module name as text of at most 15 characters. The default action is a custom
 * action only outside edit mode or when the character set is fixed; otherwise a new
 * SetModuleNameDefaultUserAction is built. Name validation trims the text in place before testing
 * it.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.UIFramework;

using Telbezo.Palplus.Resources;
using System;

using System.Text.RegularExpressions;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// A screen model for defining the module name.
    /// </summary>
    internal class SetModuleNameScreenModel : EnterTextScreenModel
    {
        /// <summary>
        /// Set through OverrideDefaultAction; stays null until then.
        /// </summary>
        private IUserAction defaultUserAction;

        /// <summary>
        /// Creates an instance of class <see cref="SetModuleNameScreenModel"/>.
        /// </summary>
        public SetModuleNameScreenModel()
        {
            this.Prompt = TerminalResources.Prompt_NewModule;
            this.DescriptionText = string.Empty;
            this.TextLength = 15;
        }

        /// <inheritdoc />
        public override IUserAction DefaultUserAction
        {
            get
            {
                // For example, in edit mode with a changeable character set, a fresh
                // SetModuleNameDefaultUserAction is returned even when a custom action was set.
                // Each get builds a new instance.
                if (this.defaultUserAction != null)
                {
                    if (this.IsInEditMode == false)
                    {
                        return this.defaultUserAction;
                    }
                    if (this.CanCharacterSetBeChanged == false)
                    {
                        return this.defaultUserAction;
                    }
                }
                return new LocalTerminal.Application.UserActions.SetModuleNameDefaultUserAction(this, new string[0]);
            }
        }

        /// <inheritdoc />
        public override void OverrideDefaultAction(IUserAction customDefaultAction)
        {
            if (customDefaultAction == null)
            {
                throw new ArgumentNullException("customDefaultAction");
            }
            defaultUserAction = customDefaultAction;
        }

        /// <summary>
        /// This method calls validation logic specifically for child MachineObject.
        /// </summary>
        public bool ValidateChildMachineObjectName()
        {
            // Trimming writes back to Text and raises TextChanged, so the view shows the trimmed
            // name. For example, " _a1 " becomes "_a1" (valid), while " 9x" becomes "9x" (invalid,
            // because the first character must be an ASCII letter or underscore).
            Text = Text.Trim();
            OnPropertyChanged(TextChanged);
            return (string.IsNullOrEmpty(Text) == false) && Regex.IsMatch(Text, "^[a-zA-Z_]");
        }
    }
}
