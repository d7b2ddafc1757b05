/*
 * Default action of the job-name entry screen. While the name is being edited, it cycles the
 * character set offered for input, and its caption names the set the next press switches to. At
 * caret position 0 the cycle covers only upper and lower case letters. Elsewhere it runs upper,
 * lower, numbers and special characters, then back to upper. Outside edit mode it returns to the
 * previous screen.
 */
using System;
using System.Collections.Generic;

using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
	internal class SetJobNameDefaultUserAction : AbstractUserAction
	{
		public SetJobNameDefaultUserAction(SetJobNameScreenModel setJobNameScreenModel, IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_Ok, menuPath)
		{
			if (setJobNameScreenModel == null)
			{
				throw new ArgumentNullException("setJobNameScreenModel");
			}
			this.setJobNameScreenModel = setJobNameScreenModel;
		}

		/// <summary>
		/// The caption mirrors Execute by naming the set Execute will switch to. For example, lower
		/// case at caret 2 shows the numbers-and-special-characters caption, and at caret 0 it
		/// shows the upper case caption.
		/// </summary>
		public override string Text
		{
			get
			{
				if (setJobNameScreenModel.IsInEditMode)
				{
					if (setJobNameScreenModel.CaretPosition == 0)
					{
						if (setJobNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.UpperCaseLetters)
							return TerminalResources.MenuItem_LowerABC;
						else
							return TerminalResources.MenuItem_UpperABC;
					}
					else
					{
						if (setJobNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.UpperCaseLetters)
							return TerminalResources.MenuItem_LowerABC;
						else if (setJobNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.LowerCaseLetters)
							return TerminalResources.MenuItem_SpecialCharactersAnd123;
						else
							return TerminalResources.MenuItem_UpperABC;
					}
				}
				else
				{
					return TerminalResources.MenuItem_Ok;
				}
			}
		}

		/// <summary>
		/// Offered only while the name can be edited and is in edit mode.
		/// </summary>
		public override bool IsAvailable
        {
            get
            {
                return setJobNameScreenModel.CanBeEdited && setJobNameScreenModel.IsInEditMode;
            }
        }

		public override void Execute()
		{
            var controller = setJobNameScreenModel.Controller;
            // Without a controller there is no screen to act on, so nothing happens.
            if (controller == null)
                return;

            if (setJobNameScreenModel.IsInEditMode)
            {
                // At caret 0 only upper and lower case swap. Any other set goes to upper case here.
                if (setJobNameScreenModel.CaretPosition == 0)
                {
                    if (setJobNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.UpperCaseLetters)
                        setJobNameScreenModel.CharacterSet = EnterTextScreenModel.Characters.LowerCaseLetters;
                    else
                        setJobNameScreenModel.CharacterSet = EnterTextScreenModel.Characters.UpperCaseLetters;
                }
                else
                {
                    // A set other than these three is left unchanged at caret positions above 0.
                    if (setJobNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.UpperCaseLetters)
                        setJobNameScreenModel.CharacterSet = EnterTextScreenModel.Characters.LowerCaseLetters; 
                    else if (setJobNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.LowerCaseLetters)
                        setJobNameScreenModel.CharacterSet = EnterTextScreenModel.Characters.NumbersAndSpecialCharacters;
                    else if (setJobNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.NumbersAndSpecialCharacters)
                        setJobNameScreenModel.CharacterSet = EnterTextScreenModel.Characters.UpperCaseLetters;
                }
            }
            else
            {
				// Outside edit mode the press leaves the screen, which matches the Ok caption
				// returned by Text.
				controller.ActivatePreviousScreen();
			}
		}

		private static readonly Logger logger = NLog.LogManager.GetLogger(typeof(SetJobNameDefaultUserAction).FullName);
		/// <summary>
		/// The screen model whose edit state, caret and character set this action reads and
		/// changes. The constructor rejects null.
		/// </summary>
		private readonly SetJobNameScreenModel setJobNameScreenModel;
	}
}
