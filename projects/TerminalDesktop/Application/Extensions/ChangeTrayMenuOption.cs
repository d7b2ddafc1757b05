namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
   using System.Collections.Generic;
   using NLog;

   using Telbezo.Palplus.Base;
   using Telbezo.Palplus.LocalTerminal.Application.Screens;
   using Telbezo.Palplus.LocalTerminal.UIFramework;
   using Telbezo.Palplus.PalPlusApi;

   /// <summary>
   /// Supplies the whole screen for trays and tray slots, not just a menu entry.
   /// </summary>
   public class ChangeTrayMenuOption : ITerminalCustomMachineObjectScreen
   {
      private static readonly Logger logger =
         LogManager.GetLogger(typeof(ChangeTrayMenuOption).FullName);

      /// <summary>
      /// Read on every CreateScreen call. The view is ChangeTrayScreenView for either value, so
      /// both screen models are shown in that same view.
      /// </summary>
      private static bool CreateChangeTrayScreenModel = true; // true if create a ChangeTrayScreen

      public IEnumerable<MachineObjectReference> Targets
      {
         get
         {
            // Each yield is a separate target, so an object matching either capability gets this
            // screen.
            yield return MachineObjectReference.FromCapability("ITray");
            yield return MachineObjectReference.FromCapability("ITraySlot");
         }
      }

      public void CreateScreen(IMachineObjectData dataObject, out AbstractScreenView screenView, out AbstractScreenModel screenModel)
      {
         screenView = new ChangeTrayScreenView();

         if (CreateChangeTrayScreenModel)
         {
            // Use screen model that asks user for tray lot size, etc.
            screenModel = new ChangeTrayScreenModel(dataObject);
         }
         else
         {
            // Use screen model that does not ask user for tray lot size, etc.
            screenModel = new ModuleScreenModel(dataObject);
         }
      }
   }
}
