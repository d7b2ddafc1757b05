/*
 * Holds the text for a new method name of at most 15 characters, picks the default user action,
 * and checks the entered name.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
  using Telbezo.Palplus.LocalTerminal.UIFramework;
  using Telbezo.Palplus.Resources;
  using Telbezo.Palplus.LocalTerminal.Application.Screens;
  using Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution;
  using System;
  using System.Text.RegularExpressions;

  class SetMethodNameScreenModel : EnterTextScreenModel
  {
    private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(SetMethodNameScreenModel).FullName);

    IUserAction defaultUserAction;

    public SetMethodNameScreenModel()
    {
      this.Prompt = TerminalResources.Prompt_NewModule;
      this.DescriptionText = string.Empty;
      base.TextLength = 15;
    }

    /// <summary>
    /// The stored custom action is returned outside edit mode, or in edit mode while the character
    /// set is locked; otherwise a new SetMethodNameDefaultUserAction is built on every read.
    /// </summary>
    public override IUserAction DefaultUserAction
    {
      get
      {
        if (this.defaultUserAction != null)
        {
          if (!this.IsInEditMode)
          {
            return this.defaultUserAction;
          }
          else
          {
            if (!this.CanCharacterSetBeChanged)
            {
              return this.defaultUserAction;
            }
          }
        }
        return new SetMethodNameDefaultUserAction(this, new string[0]);
      }
    }
    public override void OverrideDefaultAction(IUserAction customDefaultAction)
    {
      if (customDefaultAction == null)
      {
        throw new ArgumentNullException("customDefaultAction");
      }
      // Null is rejected above, so a null field here only ever means that no override has been set
      // yet.
      this.defaultUserAction = customDefaultAction;
    }
    
    //ControlModuleObjectの名称の検証
    public bool ValidateChildMachineObjectName()
    {
      //先頭と末尾の空文字を削除する
      this.Text = this.Text.Trim();

      // Listeners are notified after the trim, so views show the trimmed text even when validation
      // then fails.
      OnPropertyChanged(TextChanged);

      if (string.IsNullOrEmpty(this.Text))
      {
        return false;
      }

      //先頭文字の検証（制御モジュールオブジェクトの名称として長さ0以上の場合に行う)
      if (!Regex.IsMatch(this.Text, @"^[a-zA-Z_]"))
      {
        return false;
      }

      // Example: "  _arm1 " trims to "_arm1" and passes, while "1arm" fails; only the first
      // character is checked.
      return true;
    }
  }
}
