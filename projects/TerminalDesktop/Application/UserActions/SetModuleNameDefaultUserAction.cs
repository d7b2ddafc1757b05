/*
 * Drives the soft key of the module-name entry screen, whose label and effect depend on whether
 * text is being edited. While editing, Text names the character set the next press switches to and
 * Execute performs that switch. Outside edit mode the label is the OK text and Execute returns to
 * the previous screen. Both members follow the same caret-position rule, so a change to one cycle
 * must be mirrored in the other.
 */
using System;
using System.Collections.Generic;

using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	internal class SetModuleNameDefaultUserAction : AbstractUserAction
	{
		private readonly SetModuleNameScreenModel setModuleNameScreenModel;

		public SetModuleNameDefaultUserAction(SetModuleNameScreenModel setModuleNameScreenModel, IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_Ok, menuPath)
		{
			if (setModuleNameScreenModel == null)
			{
				throw new ArgumentNullException("setModuleNameScreenModel");
			}

			this.setModuleNameScreenModel = setModuleNameScreenModel;
		}

		#region IUserAction Members

		public override string Text
		{
			get
			{
				if (setModuleNameScreenModel.IsInEditMode == true)
				{
					// At the start of the name only the two letter sets are offered, so the label
					// just names the other letter case.
					if (setModuleNameScreenModel.CaretPosition == 0)
					{
						if (setModuleNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.UpperCaseLetters)
						{
							return TerminalResources.MenuItem_LowerABC;
						}
						else
						{
							return TerminalResources.MenuItem_UpperABC;
						}
					}
					else
					{
						// Past the first character the label names the next set in the cycle:
						// upper, lower, numbers and special characters, then back to upper.
						if (setModuleNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.UpperCaseLetters)
						{
							return TerminalResources.MenuItem_LowerABC;
						}
						else if (setModuleNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.LowerCaseLetters)
						{
							return TerminalResources.MenuItem_SpecialCharactersAnd123;
						}
						else
						{
							return TerminalResources.MenuItem_UpperABC;
						}
					}
				}

				return TerminalResources.MenuItem_Ok;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				// Offered only while the name is being edited on an editable screen.
				return this.setModuleNameScreenModel.CanBeEdited && this.setModuleNameScreenModel.IsInEditMode;
			}
		}

		public override void Execute()
		{
			var controller = this.setModuleNameScreenModel.Controller;
			if (controller == null)
			{
				return;
			}

			if (this.setModuleNameScreenModel.IsInEditMode)
			{
				// Caret at 0 toggles between upper and lower case only; for example, with the
				// numbers set active it switches to upper case.
				if (this.setModuleNameScreenModel.CaretPosition == 0)
				{
					if (this.setModuleNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.UpperCaseLetters)
					{
						this.setModuleNameScreenModel.CharacterSet = EnterTextScreenModel.Characters.LowerCaseLetters;
					}
					else
					{
						this.setModuleNameScreenModel.CharacterSet = EnterTextScreenModel.Characters.UpperCaseLetters;
					}
					return;
				}
				else
				{
					// Any other caret position advances the three-step cycle; a set outside these
					// three is left unchanged.
					if (this.setModuleNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.UpperCaseLetters)
					{
						this.setModuleNameScreenModel.CharacterSet = EnterTextScreenModel.Characters.LowerCaseLetters;
					}
					else if (this.setModuleNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.LowerCaseLetters)
					{
						this.setModuleNameScreenModel.CharacterSet = EnterTextScreenModel.Characters.NumbersAndSpecialCharacters;
					}
					else if (this.setModuleNameScreenModel.CharacterSet == EnterTextScreenModel.Characters.NumbersAndSpecialCharacters)
					{
						this.setModuleNameScreenModel.CharacterSet = EnterTextScreenModel.Characters.UpperCaseLetters;
					}

					return;
				}
			}

			controller.ActivatePreviousScreen();
		}

		#endregion

	}
}
