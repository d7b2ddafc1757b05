/*
 * Offers a de-capper calibration action in the options menu of a module screen. Targets yields a
 * single reference built from a description name, and GetUserAction turns a ModuleScreenModel into
 * a CalibrateDeCapperUserAction.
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

   public class CalibrateDeCapperMenuOption : ITerminalOptionsMenuExtension
   {
      private static readonly Logger logger =
         LogManager.GetLogger(typeof(CalibrateDeCapperMenuOption).FullName);

      public IEnumerable<MachineObjectReference> Targets
      {
         get
         {
            yield return MachineObjectReference.FromDescription("DeCapperDescription");
         }
      }

      public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
      {
         #region Contract

         // Both arguments must be non-null; an ArgumentNullException names whichever one is
         // missing, and the reference is checked first.
         if (machineObjectReference == null)
         {
            throw new ArgumentNullException("machineObjectReference");
         }

         if (screenModel == null)
         {
            throw new ArgumentNullException("screenModel");
         }

         #endregion

         // The as cast yields null for any screen model that is not a ModuleScreenModel, so those
         // screens get no action and no exception.
         var moduleScreenModel = screenModel as ModuleScreenModel;

         if (moduleScreenModel != null)
         {
            logger.Debug(
               CultureInfo.InvariantCulture,
               "Adding an extension CalibrateDeCapperMenuOption to module screen for {0}.",
               moduleScreenModel.MachineObject.Name);

            // The action is built with the module screen model and an empty string array, not
            // null.
            return new CalibrateDeCapperUserAction(moduleScreenModel, new string[0]);
         }

         // Screen models of any other type fall through to here without logging.
         return null;
      }
   }
}
