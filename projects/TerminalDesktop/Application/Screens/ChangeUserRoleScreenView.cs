/*
 * View for choosing the user role. It shows one list entry per access level the model offers and
 * marks the currently active level with a trailing asterisk. Selecting an entry writes the level
 * into the model's SelectedUserRole. Clicking an entry or the list runs the model's
 * ChangeUserRoleAction through the controller. The list and both labels are rebuilt or refreshed
 * only when the model raises the matching property-changed names. The model sends these when the
 * screen is activated and shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  /// <summary>
  /// Implements the controls of the changeUserRole screen.
  /// </summary>
  public class ChangeUserRoleScreenView : ApplicationScreenViewBase
  {
    private System.ComponentModel.IContainer components;
    private FormattedListView userRoleListContainer;
    private System.Windows.Forms.Label instructionText;
    private System.Windows.Forms.Label helpLabel;

    /// <summary>
    /// Constructor.
    /// </summary>
    public ChangeUserRoleScreenView()
      : base()
    {
      // InitializeComponent has to run first, because the font and rendering settings below use
      // the controls it creates.
      this.InitializeComponent();

      this.UseScreenControlNavigation = false;

      // use views font to avoid loading all fonts at start up
      this.userRoleListContainer.CaptionFont = DefaultFontBold;
      this.instructionText.Font = DefaultFontRegular;
      this.helpLabel.Font = DefaultFontRegular;

      this.instructionText.UseCompatibleTextRendering = true;
      this.helpLabel.UseCompatibleTextRendering = true;
    }

    /// <summary>
    /// Gets ChangeUserRoleScreenModel.
    /// </summary>
    public ChangeUserRoleScreenModel ChangeUserRoleScreenModel
    {
      get { return this.ScreenModel as ChangeUserRoleScreenModel; }
    }

    /// <summary>
    /// Handles the enter event of the user list container.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event arguments.</param>
    private void UserListContainer_Enter(object sender, EventArgs e)
    {
      // The list itself, wired in the designer, and every item added later share this handler. The
      // action was built in the model's HandleScreenCreated and calls ChangeUserRole. That method
      // returns early when the selected role overlaps the current one, so clicking the already
      // active entry changes nothing.
      this.ChangeUserRoleScreenModel.Controller.ExecuteUserAction(this.ChangeUserRoleScreenModel.ChangeUserRoleAction);
    }

    /// <summary>
    /// Handles the selection changed events of the access level list.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event arguments.</param>
    private void HandleSelectionChanged(object sender, EventArgs e)
    {
      var item = sender as ButtonListViewItem;
      if (item != null)
      {
        // DataObject holds the AccessLevels value stored when the item was built, so this cast
        // unboxes it back.
        var newRole = (AccessLevels)item.DataObject;
        // The model's setter raises OnScreenChanged, which lets action availability, such as the
        // password actions, be re-evaluated for the new selection.
        this.ChangeUserRoleScreenModel.SelectedUserRole = newRole;
      }
    }

    /// <inheritdoc/>
    protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName.Equals(ChangeUserRoleScreenModel.UserRoleListChanged))
      {
        // The list is cleared and refilled between SuspendUpdates and ResumeUpdates(true), so the
        // refill is applied in one step.
        this.userRoleListContainer.SuspendUpdates();
        this.userRoleListContainer.Clear();

        // make sure a proper item is selected...
        this.userRoleListContainer.SelectedIndex = 0;

        // Counts the items added so far, so at each step it equals the index the current item
        // received from AddItem.
        var selectedIndex = 0;
        foreach (var accessLevel in this.ChangeUserRoleScreenModel.UserRoleList)
        {
          // add an item for each access level
          var item = new ButtonListViewItem
          {
            // The role's text is kept under one of its synonym names (the enum's ToString may name another).
            Caption = Enum.GetNames(typeof(AccessLevels)).Where(name => Enum.Parse(typeof(AccessLevels), name).Equals(accessLevel))
              .Select(name => TerminalResources.ResourceManager.GetString(name, AppEnvironment.CurrentUICulture)).FirstOrDefault(text => text != null)
          };
          item.Click += this.UserListContainer_Enter;
          item.SelectionChanged += this.HandleSelectionChanged;
          item.DataObject = accessLevel;
          this.userRoleListContainer.AddItem(item);

          // For example, with the list ServiceEngineer, Administrator and Administrator as the
          // current level, index 1 is selected and its caption gets " *". If several entries
          // match, each is starred and the last one stays selected.
          if (VisibilityEnumFlagExtension.HasFlag(this.ChangeUserRoleScreenModel.CurrentAccessLevel, accessLevel))
          {
            this.userRoleListContainer.SelectedIndex = selectedIndex;
            // The asterisk is added after AddItem, through ItemAt, to the caption built from the
            // resource text.
            this.userRoleListContainer.ItemAt(selectedIndex).Caption = this.userRoleListContainer.ItemAt(selectedIndex).Caption + " *";
          }

          // Incremented for every item, matched or not, to stay aligned with the list's indices.
          ++selectedIndex;
        }

        this.userRoleListContainer.ResumeUpdates(true);
      }
      else if (e.PropertyName.Equals(ChangeUserRoleScreenModel.InstructionTextChanged))
      {
        // The model raises this name, and HelpTextChanged, in HandleScreenActivated. The list name
        // follows later in HandleScreenShown.
        this.instructionText.Text = this.ChangeUserRoleScreenModel.InstructionText;
      }
      else if (e.PropertyName.Equals(ChangeUserRoleScreenModel.HelpTextChanged))
      {
        this.helpLabel.Text = this.ChangeUserRoleScreenModel.HelpText;
      }
    }

    /// <summary>
    /// Releases the used resources.
    /// </summary>
    /// <param name="disposing">true, if managed resources should be disposed.</param>
    protected override void Dispose(bool disposing)
    {
      // Disposes the designer container only on an explicit Dispose, then lets the base view
      // release its own resources.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for designer support.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeUserRoleScreenView));
      this.userRoleListContainer = new FormattedListView();
      this.instructionText = new System.Windows.Forms.Label();
      this.helpLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // userRoleListContainer
      // 
      this.userRoleListContainer.BackColor = System.Drawing.SystemColors.Window;
      this.userRoleListContainer.CaptionFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.userRoleListContainer.DrawGrid = true;
      resources.ApplyResources(this.userRoleListContainer, "userRoleListContainer");
      this.userRoleListContainer.ItemHeight = 24;
      this.userRoleListContainer.Name = "userRoleListContainer";
      this.userRoleListContainer.SelectedColor = System.Drawing.Color.LightBlue;
      this.userRoleListContainer.ShowBottomSeparator = true;
      this.userRoleListContainer.ShowTopSeparator = true;
      this.userRoleListContainer.Click += new System.EventHandler(this.UserListContainer_Enter);
      // 
      // instructionText
      // 
      resources.ApplyResources(this.instructionText, "instructionText");
      this.instructionText.Name = "instructionText";
      // 
      // helpLabel
      // 
      resources.ApplyResources(this.helpLabel, "helpLabel");
      this.helpLabel.Name = "helpLabel";
      // 
      // ChangeUserRoleScreenView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.helpLabel);
      this.Controls.Add(this.instructionText);
      this.Controls.Add(this.userRoleListContainer);
      this.Name = "ChangeUserRoleScreenView";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);
    }

    #endregion
  }
}
