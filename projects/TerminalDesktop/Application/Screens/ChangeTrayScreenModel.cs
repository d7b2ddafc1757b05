/*
 * Before deleting the selected child object, this checks whether it is a tray whose three-point
 * teaching is set, and if so asks the user to confirm resetting that teaching. Only a No answer
 * stops the deletion. Every other path, including no controller, no selected reference, a non-tray
 * object or a missing flag, falls through to the base delete.
 */
using System;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  public class ChangeTrayScreenModel : ModuleScreenModel
  {
    public ChangeTrayScreenModel(IMachineObjectData machineObject)
      : base(machineObject)
    {
    }

    public override void DeletePassiveChildMachineObject()
    {
      bool doDelete = true;
      var controller = this.Controller;
      var moRef = this.SelectedItem as MachineObjectReference;
      if (controller != null && moRef != null)
      {
        IMachineObjectData containerObject = this.Controller.MachineServices.DataService.GetMachineObject(moRef);
        // The capability is checked on the selected child fetched from the data service, not on
        // this screen's own machine object.
        if (containerObject.MachineObjectDescription.HasCapability("ITray"))
        {
          bool isThreePointTaught;
          // TryGetValue returns false when the tray has no IsThreePointTaught value, and then the
          // delete goes ahead without a prompt.
          if (((IParameterContainer)containerObject).TryGetValue("IsThreePointTaught", out isThreePointTaught))
          {
            if (isThreePointTaught)
            {
              // Only an explicit No cancels. Any other dialog result leaves doDelete true.
              if (ScreenHelper.ShowConfirmationDialog(controller.TerminalShell,
                TerminalResources.TitleReset3PointTeaching,
                ModelTranslations.FormatMessage(MessagesKeys.Reset3PointTeaching, moRef.ObjectName)).Action == MessageAction.No.Action)
              {
                doDelete = false;
              }
            }
          }
        }
      }

      if (doDelete)
      {
        base.DeletePassiveChildMachineObject();
      }
    }
  }
}
