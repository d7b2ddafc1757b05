/*
 * Supplies a tool calibration entry for the terminal options menu. Targets names the matching
 * capability. GetUserAction rejects null arguments, then builds a CalibrateToolUserAction from a
 * module screen model, or returns null for any other screen model.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;

   using NLog;

   using Telbezo.Palplus.Base;
   using Telbezo.Palplus.LocalTerminal.Application.Screens;
   using Telbezo.Palplus.LocalTerminal.Application.UserActions;
   using Telbezo.Palplus.LocalTerminal.UIFramework;

   /// <summary>
   /// Adds tool calibration to the options menu of every object exposing the ICalibratable
   /// capability.
   /// </summary>
   public class CalibrateToolScreenMenuOption : ITerminalOptionsMenuExtension
   {
      /// <summary>
      /// Named after the full type name, so logging rules can filter this extension alone.
      /// </summary>
      private static readonly Logger logger =
         LogManager.GetLogger(typeof(CalibrateToolScreenMenuOption).FullName);

      public IEnumerable<MachineObjectReference> Targets
      {
         get
         {
            // An iterator, so each enumeration yields this single capability reference again.
            yield return
               MachineObjectReference.FromCapability("ICalibratable");
         }
      }

      public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
      {
         #region Contract

         // Both arguments are checked, even though only the screen model feeds the action below.
         if (machineObjectReference == null)
         {
            throw new ArgumentNullException("machineObjectReference");
         }

         if (screenModel == null)
         {
            throw new ArgumentNullException("screenModel");
         }

         #endregion

         // A screen model that is not a ModuleScreenModel yields null, so no menu entry is added
         // for it.
         var moduleScreenModel = screenModel as ModuleScreenModel;

         if (moduleScreenModel != null)
         {
            logger.Debug(
               CultureInfo.InvariantCulture,
               "Adding an extension CalibrateToolScreenMenuOption to module screen for {0}.",
               moduleScreenModel.MachineObject.Name);

            // Each call returns a fresh action bound to the given module screen model, with an
            // empty string array as its second argument.
            return new CalibrateToolUserAction(moduleScreenModel, new string[0]);
         }

         return null;
      }
   }
}
