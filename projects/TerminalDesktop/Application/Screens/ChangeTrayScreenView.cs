/*
 * Screen view for a tray module that reacts when an enum parameter edit ends. After a finished
 * edit whose selection really changed, it checks whether the screen's own machine object is a
 * tray. For a taught tray and one of the well plate or rack type parameters, it asks for
 * confirmation before saving. A No answer restores the previous selection and skips the save. Any
 * other answer, or any other parameter, saves the new value through ParameterEditScreenModel.
 */
using System;
using System.ComponentModel;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  public class ChangeTrayScreenView : ModuleScreenView
  {
    public ChangeTrayScreenView()
      : base()
    {
      this.InitializeComponent();
      this.UseScreenControlNavigation = false;
    }

    public ChangeTrayScreenModel ModuleScreenModel
    {
      get
      {
        return this.ScreenModel as ChangeTrayScreenModel;
      }
    }

    /// <summary>
    /// Returns false as soon as any guard fails, so the event is not taken. Once every guard passes
    /// it returns true, even when the user answered No and nothing was saved.
    /// </summary>
    public override bool HandleCustomEnumParameterEdited(object sender, EventArgs e)
    {
      var eventArgs = e as EditModeEventArgs;
      if (eventArgs == null)
      {
        return false;
      }

      // Only the end of an edit is acted on. Entering edit mode and other reasons return false.
      if (eventArgs.Reason != EditModeChangeReason.EndEdit)
      {
        return false;
      }

      var listViewItem = sender as EnumListViewItem;
      if (listViewItem == null)
      {
        return false;
      }

      // While the item is still editing, or its selected index is unchanged, there is no new value
      // to save.
      if (listViewItem.IsEditing)
      {
        return false;
      }

      if (!listViewItem.HasSelectionIndexChanged)
      {
        return false;
      }

      var controller = this.ModuleScreenModel.Controller as TerminalController;
      if (controller == null)
      {
        return false;
      }

      var machineObject = this.ModuleScreenModel.MachineObject;
      // Unlike the model's delete path, this checks the screen's own machine object, not a
      // selected child.
      if (!machineObject.MachineObjectDescription.HasCapability("ITray"))
      {
        return false;
      }

      var parameter = listViewItem.DataObject as IParameter;
      if (parameter == null)
      {
        return false;
      }

      var noAnswerSelected = false;


      // Unlike the delete path in the model, this reads the parameter directly and casts it; a
      // tray without IsThreePointTaught counts as not taught.
      var threePointTaught = ((IParameterContainer) machineObject).GetParameter("IsThreePointTaught");
      if (threePointTaught != null && (bool)threePointTaught.Value)
      {
        // Only these three parameter names trigger the confirmation. Any other enum parameter on a
        // taught tray is saved without asking.
        switch (parameter.Name)
        {
          case "WellPlateType":
          case "RackType":
          case "RackItemType":
          {
            if (ScreenHelper.ShowConfirmationDialog(controller.TerminalShell,
              TerminalResources.TitleReset3PointTeaching,
              ModelTranslations.FormatMessage(MessagesKeys.Reset3PointTeaching)).Action == MessageAction.No.Action)
            {
              noAnswerSelected = true;
              // Rolling the list item back to its previous index makes the shown value match the
              // unsaved parameter again.
              listViewItem.SetSelectedIndexToPreviousIndex();
            }
            break;
          }
          default:
            break;
        }
      }

      if (!noAnswerSelected)
      {
        // Saves the list item's current SelectedValue under the parameter's name. This is reached
        // for untaught trays, for other parameters, and for any answer other than No.
        this.ParameterEditScreenModel.SaveChangedParameter(parameter.Name, listViewItem.SelectedValue);
      }

      return true;
    }

    /// <summary>
    /// Das <see cref="IContainer"/>, das die Komponenten dieses UserControls enthält.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Bereinigt alle verwendeten Ressourcen.
    /// </summary>
    /// <param name="disposing">Ist true, wenn verwaltete Ressourcen gelöscht werden sollen.</param>
    protected override void Dispose(bool disposing)
    {
      // The designer container is disposed only on an explicit Dispose, not during finalization,
      // and before the base class releases its own resources.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleScreenView));
      this.ResumeLayout(false);

    }

    #endregion
  }
}
