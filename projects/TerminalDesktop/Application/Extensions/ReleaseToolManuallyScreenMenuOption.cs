/*
 * Offers a manual tool release action in the options menu of module screens. Targets yields a
 * single reference built from the robot arm description name. GetUserAction returns a
 * ReleaseToolManuallyUserAction whenever the screen model is a ModuleScreenModel, and null
 * otherwise.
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

   public class ReleaseToolManuallyScreenMenuOption : ITerminalOptionsMenuExtension
   {
      private static readonly Logger logger =
         LogManager.GetLogger(typeof(ReleaseToolManuallyScreenMenuOption).FullName);

      public IEnumerable<MachineObjectReference> Targets
      {
         get
         {
            yield return MachineObjectReference.FromDescription("RobotArmDescription");
         }
      }

      public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
      {
         #region Contract

         // A null reference or screen model throws ArgumentNullException naming the argument, and
         // the reference is checked first.
         if (machineObjectReference == null)
         {
            throw new ArgumentNullException("machineObjectReference");
         }

         if (screenModel == null)
         {
            throw new ArgumentNullException("screenModel");
         }

         #endregion

         // The as cast gives null for other screen model types, which then skip to the null return
         // without logging.
         var moduleScreenModel = screenModel as ModuleScreenModel;

         if (moduleScreenModel != null)
         {
            logger.Debug(
               CultureInfo.InvariantCulture,
               "Adding an extension ReleaseToolManuallyScreenMenuOption to module screen for {0}.",
               moduleScreenModel.MachineObject.Name);

            // The action wraps the module screen model with an empty string array.
            return new ReleaseToolManuallyUserAction(moduleScreenModel, new string[0]);
         }

         // Returning null here means this screen gets no manual release action.
         return null;
      }
   }
}
