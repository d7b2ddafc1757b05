using System;
using System.Collections.Generic;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Properties;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

using Action = System.Action;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  /// <summary>
  /// Lets the operator switch access level. While a code other than EmptyPassword is stored,
  /// selecting Administrator asks for that code. The screen also offers setting, changing and
  /// resetting the code.
  /// </summary>
  public class ChangeUserRoleScreenModel : ApplicationScreenModelBase
  {
    /// <summary>
    /// Name der Property <see cref="UserRoleList"/>, für die mit <see cref="ApplicationScreenModelBase.OnPropertyChanged"/> eine PropertyChangedEvants gefeuert wird.
    /// </summary>
    public const string UserRoleListChanged = "UserRoleList";

    /// <summary>
    /// Name der Property <see cref="InstructionText"/>, für die mit <see cref="ApplicationScreenModelBase.OnPropertyChanged"/> eine PropertyChangedEvants gefeuert wird.
    /// </summary>
    public const string InstructionTextChanged = "InfoText";

    /// <summary>
    /// Name der Property <see cref="HelpText"/>, für die mit <see cref="ApplicationScreenModelBase.OnPropertyChanged"/> eine PropertyChangedEvants gefeuert wird.
    /// </summary>
    public const string HelpTextChanged = "DescriptionText";

    private AccessLevels selectedUserRole;
    private List<AccessLevels> userRoleList;
    private IUserAction changeUserRoleAction;

    /// <summary>
    /// Invariable Password, when setting a new one.
    /// </summary>
    private const string EmptyPassword = "0000";

    /// <summary>
    /// Identifies the USB dialog so UpdateStorageDeviceState can close it again when the device is
    /// detached.
    /// </summary>
    private readonly object usbMessageRemoveDialog = new object();

    private List<IUserAction> userActions = new List<IUserAction>();

    public override string StatusText
    {
      get
      {
        return TerminalResources.StatusText_ChangeUserRole;
      }
    }

    /// <summary>
    /// Gets InstructionText.
    /// </summary>
    public string InstructionText
    {
      get
      {
        return TerminalResources.InfoText_ChangeUserRole;
      }
    }

    /// <summary>
    /// Gets HelpText.
    /// </summary>
    public string HelpText
    {
      get
      {
        return TerminalResources.HelpText_ChangeUserRole;
      }
    }

    /// <summary>
    /// Gets UserActions.
    /// </summary>
    public override IEnumerable<IUserAction> UserActions
    {
      get { return this.userActions; }
    }

    /// <summary>
    /// Gets UserRoleList.
    /// </summary>
    public IEnumerable<AccessLevels> UserRoleList
    {
      get { return this.userRoleList; }
    }

    /// <summary>
    /// Gets ChangeUserRoleAction.
    /// </summary>
    public IUserAction ChangeUserRoleAction
    {
      get { return this.changeUserRoleAction; }
    }

    /// <summary>
    /// Gets or sets SelectedUserRole.
    /// </summary>
    public AccessLevels SelectedUserRole
    {
      get
      {
        return this.selectedUserRole;
      }

      set
      {
        this.selectedUserRole = value;
        // Raises a screen change because the executable state of the password actions depends on
        // SelectedUserRole.
        this.OnScreenChanged(EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets CurrentAccessLevel.
    /// </summary>
    public AccessLevels CurrentAccessLevel
    {
      get
      {
        return this.Controller.UserRole;
      }
    }

    /// <summary>
    /// Handles changing the user role.
    /// </summary>
    public void ChangeUserRole()
    {
      var controller = this.Controller;
      if (controller == null)
      {
        return;
      }

      // check if the same role has been selected again (after side effect of using that item for setting role)
      // to suppress the redundant password entry
      if ((this.SelectedUserRole & this.Controller.UserRole) > 0)
      {
        return;
      }

      // While a USB device sets the level, it cannot be changed here. The info dialog is shown
      // instead and stays open until the device is removed.
      if (this.Controller.IsAccessLevelSetByUsbDevice)
      {
        ScreenHelper.ShowInfoDialog(this.usbMessageRemoveDialog, this.Controller.TerminalShell, TerminalResources.DialogTitle_ChangeAccessLevel,
          ModelTranslations.FormatMessage(MessagesKeys.MessageRemoveUsbDevicetoChangeAccessLevel));
        return;
      }

      // Any selection containing the Administrator flag needs the code, unless the stored code
      // equals EmptyPassword. In that case the role is set at once without a prompt.
      if ((this.SelectedUserRole & AccessLevels.Administrator) > 0 && !Settings.Default.Password.Equals(EmptyPassword))
      {
        // ask for administrator password
        var askForPasswordScreen = new EnterTextScreenModel();
        // Entry starts at EmptyPassword. OK stays disabled until editing has ended and the text
        // equals the stored code.
        askForPasswordScreen.Text = EmptyPassword;

        // add an action to check the entered value
        var userActionChangeRole = new GenericUserAction(
          "ChangeRole", 
          TerminalResources.MenuItem_Ok,
          () =>
          {
            // Sets Administrator alone, not any other flags SelectedUserRole may carry.
            controller.UserRole = AccessLevels.Administrator;
            controller.ActivatePreviousScreen(); // simulate pressing the "back" button
          }, () => true, () => !askForPasswordScreen.IsInEditMode && 
          askForPasswordScreen.Text.Equals(Settings.Default.Password));

        // overwrite the screen model
        askForPasswordScreen.OverrideStatusText(TerminalResources.StatusText_EnterPassword);
        // Removes the entry screen's own actions so the code check below is the only way forward.
        askForPasswordScreen.OverrideDefaultActions(new List<IUserAction>());
        askForPasswordScreen.OverrideDefaultAction(userActionChangeRole);
        askForPasswordScreen.Prompt = TerminalResources.Prompt_EnterPassword;
        askForPasswordScreen.DescriptionText = string.Empty;
        askForPasswordScreen.CharacterSet = EnterTextScreenModel.Characters.Numbers;
        askForPasswordScreen.CanCharacterSetBeChanged = false;
        // Exactly four digits, and the character set is locked to numbers.
        askForPasswordScreen.TextLength = 4;

        /// Use an extra action to disable the default action of the enter screen!
        controller.ExecuteUserAction(new GenericUserAction(".",".",()=>
          {
            this.Controller.ActivateDialogScreen(new EnterTextScreenView(), askForPasswordScreen);
          }));
      }
      else
      {
        // directly set the new login mode
        controller.UserRole = this.SelectedUserRole;
        controller.ActivatePreviousScreen(); // simulate pressing the "back" button
      }
    }

    /// <inheritdoc/>
    protected override void HandleScreenActivated(object sender, EventArgs e)
    {
      // Rebuilt on every activation so SuperUser is listed only while the current role includes
      // it.
      this.userRoleList = new List<AccessLevels>
      {
        AccessLevels.ServiceEngineer,
        AccessLevels.Administrator,
      };

      if ((this.Controller.UserRole & AccessLevels.SuperUser) > 0)
      {
        this.userRoleList.Add(AccessLevels.SuperUser);
      }

      this.OnPropertyChanged(InstructionTextChanged);
      this.OnPropertyChanged(HelpTextChanged);
    }

    /// <inheritdoc/>
    protected override void HandleScreenDeactivated(object sender, EventArgs e)
    {
      // nothing to do
    }

    /// <inheritdoc/>
    protected override void HandleScreenCreated(object sender, EventArgs e)
    {
      if (this.Controller == null)
      {
        return;
      }

      // Set and change both open ChangePassword. Their executable conditions are opposite on
      // whether the stored code equals EmptyPassword, so at most one of them can run at a time.
      var setPasswortAction = new GenericUserAction("SetPassword", TerminalResources.MenuItem_SetPassword, this.ChangePassword)
      {
        IsAvailableMethod = () => true,
        IsExecutableMethod = () => (this.HasPermission(AccessLevels.Administrator) && this.SelectedUserRole == AccessLevels.Administrator && Settings.Default.Password.Equals(EmptyPassword)),
      };

      var changePasswortAction = new GenericUserAction("ChangePassword", TerminalResources.MenuItem_ChangePassword, this.ChangePassword)
      {
        IsAvailableMethod = () => true,
        IsExecutableMethod = () => (this.HasPermission(AccessLevels.Administrator) && this.SelectedUserRole == AccessLevels.Administrator && !Settings.Default.Password.Equals(EmptyPassword)),
      };


      // Reset also accepts SuperUser, and it can run only while a code other than EmptyPassword is
      // stored.
      var resetPasswordAction = new GenericUserAction("ResetPassword", TerminalResources.MenuItem_ResetPassword, this.ResetPassword)
      {
        IsAvailableMethod = () => (this.HasPermission(AccessLevels.Administrator | AccessLevels.SuperUser) && this.SelectedUserRole == AccessLevels.Administrator),
        IsExecutableMethod = () => (this.HasPermission(AccessLevels.Administrator | AccessLevels.SuperUser) && !Settings.Default.Password.Equals(EmptyPassword)),
      };

      this.userActions = new List<IUserAction> { setPasswortAction, changePasswortAction, resetPasswordAction };
      // Run by the view when a list item or the list itself is clicked.
      this.changeUserRoleAction = new GenericUserAction("Change User Role", "Change User Role", this.ChangeUserRole);
    }

    /// <inheritdoc/>
    protected override void HandleScreenShown(object sender, EventArgs e)
    {
      this.OnPropertyChanged(UserRoleListChanged);
    }

    /// <inheritdoc/>
    public override void HandleBothFunctionButtonsPressed()
    {
      // do nothing
    }

    /// <summary>
    /// Has access to a required <see cref="AccessLevels"/> among others?
    /// </summary>
    /// <param name="requiredRole">required <see cref="AccessLevels"/></param>
    /// <returns>true, if the terminal has a user role that can access the required one otherwise false</returns>
    private bool HasPermission(AccessLevels requiredRole)
    {
      var controller = this.Controller;
      if (controller == null)
      {
        return false;
      }

      // True if any flag of requiredRole is present, so Administrator | SuperUser accepts either
      // one.
      return (controller.UserRole & requiredRole) > 0;
    }

    /// <summary>
    /// Handles the password menu item.
    /// </summary>
    public void ChangePassword()
    {
      var controller = this.Controller;
      if (controller == null)
      {
        return;
      }
      
      var editPasswordScreen = new EnterTextScreenModel();
      // OK is enabled only after editing ends and the text differs from both EmptyPassword and the
      // stored code. Saving therefore never stores EmptyPassword or the same code again.
      editPasswordScreen.Text = EmptyPassword;

      // add action to save the newly entered password
      var userAction = new GenericUserAction("EditPassword", TerminalResources.MenuItem_Ok, () =>
      {
        // The code is saved only when the screen delivers an EnterTextScreenResult. The previous
        // screen is activated either way.
        var result = editPasswordScreen.ScreenResult as EnterTextScreenModel.EnterTextScreenResult;
        if (result != null)
        {
          Settings.Default.Password = result.Text;
          Settings.Default.Save();
        }

        editPasswordScreen.Controller.ActivatePreviousScreen(); // simulate pressing the "back" button
      }, 
      () => true,
      () => !editPasswordScreen.IsInEditMode && !editPasswordScreen.Text.Equals(EmptyPassword) && !editPasswordScreen.Text.Equals(Settings.Default.Password)
      );

      // The status text shows whether a first code is being set or an existing one changed.
      if (Settings.Default.Password.Equals(EmptyPassword))
      {
        editPasswordScreen.OverrideStatusText(TerminalResources.MenuItem_SetPassword);
      }
      else
      {
        editPasswordScreen.OverrideStatusText(TerminalResources.MenuItem_ChangePassword);
      }

      editPasswordScreen.Prompt = TerminalResources.Prompt_ChangePassword;
      editPasswordScreen.DescriptionText = TerminalResources.DescriptionText_ChangePassword;

      editPasswordScreen.OverrideDefaultActions(new List<IUserAction>());
      editPasswordScreen.OverrideDefaultAction(userAction);
      editPasswordScreen.CharacterSet = EnterTextScreenModel.Characters.Numbers;
      editPasswordScreen.CanCharacterSetBeChanged = false;
      editPasswordScreen.TextLength = 4;

      // The entry screen is opened from inside an extra user action, as in ChangeUserRole.
      controller.ExecuteUserAction(new GenericUserAction(".",".",()=>
      {
        controller.ActivateDialogScreen(new EnterTextScreenView(), editPasswordScreen);
      }));
    }

    /// <summary>
    /// Handles the reset of the Administrator password to the default password.
    /// </summary>
    public void ResetPassword()
    {
      // Storing EmptyPassword removes the code prompt for Administrator. The screen change lets
      // the set, change and reset actions reflect this.
      Settings.Default.Password = EmptyPassword;
      Settings.Default.Save();
      this.OnScreenChanged(EventArgs.Empty);
    }

    /// <inheritdoc/>
    public override void UpdateStorageDeviceState(bool attached)
    {
      // the "remove usb" message should be closed when changing the usb state
      if (!attached)
      {
        this.Controller.TerminalShell.CloseDialog(this.usbMessageRemoveDialog);
      }
    }
  }
}
