/*
 * Text-entry screen model for a new job name, with a prompt, an empty description and a
 * 15-character limit. DefaultUserAction falls back to a new SetJobNameDefaultUserAction unless an
 * override has been supplied and the screen is outside edit mode or cannot change character set.
 * ValidateChildMachineObjectName trims the entered text, notifies subscribers, and accepts it only
 * if it starts with an ASCII letter or underscore.
 */
using System;
using System.Text.RegularExpressions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using NLog;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution;

using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// Custom class of EnterTextScreen implementation .
    /// Prompt, description text and input length are set in the constructor.
    /// Other control methods are rewritten.
    /// </summary>
    internal class SetJobNameScreenModel : EnterTextScreenModel
    {
        public SetJobNameScreenModel()
        {
            Prompt = TerminalResources.Prompt_NewModule;
            DescriptionText = string.Empty;
            TextLength = 15;
        }

        /// <summary>
        /// The logging instance.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(SetJobNameScreenModel).FullName);

        private IUserAction defaultUserAction;

        /// <summary>
        /// Default action
        /// </summary>
        public override IUserAction DefaultUserAction
        {
            get
            {
                if (defaultUserAction != null)
                {
                    if (!IsInEditMode)
                    {
                        return defaultUserAction;
                    }

                    // In edit mode, the override applies only when the character set cannot be
                    // switched.
                    if (!CanCharacterSetBeChanged)
                    {
                        return defaultUserAction;
                    }
                }

                // A new action object is created on every read, so callers should not compare
                // instances between reads.
                return new SetJobNameDefaultUserAction(this, new string[0]);
            }
        }

        /// <summary>
        ///  override custom default action
        /// </summary>
        /// <param name="customDefaultAction"></param>
        public override void OverrideDefaultAction(IUserAction customDefaultAction)
        {
            if (customDefaultAction == null)
            {
                // Because null is rejected, once an override is set this method cannot remove it.
                throw new ArgumentNullException(nameof(customDefaultAction));
            }
            defaultUserAction = customDefaultAction;
        }

        /// <summary>
        /// ValidateChildMachineObjectName
        /// </summary>
        /// <returns></returns>
        public bool ValidateChildMachineObjectName()
        {
            Text = Text.Trim();

            // Raised after trimming so that subscribers see the trimmed value even if validation
            // fails.
            OnPropertyChanged(TextChanged);

            var namePattern = @"^[a-zA-Z_]";

            // Only the first character is checked: "_job 1" and "Job-2" pass, while "1job" fails,
            // and whitespace-only input fails because it trims to empty.
            return !string.IsNullOrEmpty(Text) && Regex.IsMatch(Text, namePattern);
        }
    }
}
