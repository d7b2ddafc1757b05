/*
 * Offers a needle and plunger change action on module screens, but only for tools that carry a
 * smart syringe. Targets yields a single reference built from a capability name. GetUserAction
 * checks its arguments, narrows the screen model to a ModuleScreenModel, converts its machine
 * object to IToolWithSmartInterface, and then scans that object's children for the syringe
 * description name. Each failed step returns null, and each failure is logged at its own level or
 * not at all.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;
   using System.Linq;
   using NLog;

   using Telbezo.Palplus.Base;
   using Telbezo.Palplus.LocalTerminal.Application.Screens;
   using Telbezo.Palplus.LocalTerminal.Application.UserActions;
   using Telbezo.Palplus.LocalTerminal.UIFramework;
   using Telbezo.Palplus.PalPlusApi;
   using Telbezo.Palplus.PalPlusObjects;
   using Telbezo.Palplus.PalPlusObjects.MachineObjects;

   public class ChangeNeedleAndPlungerScreenMenuOption : ITerminalOptionsMenuExtension
   {
      private static readonly Logger logger =
         LogManager.GetLogger(typeof(ChangeNeedleAndPlungerScreenMenuOption).FullName);

      public IEnumerable<MachineObjectReference> Targets
      {
         get
         {
            yield return MachineObjectReference.FromCapability("IToolWithSmartInterface");
         }
      }

      public IUserAction GetUserAction(MachineObjectReference machineObjectReference, AbstractScreenModel screenModel)
      {
         #region Contract

         if (machineObjectReference == null)
         {
            throw new ArgumentNullException("machineObjectReference");
         }

         if (screenModel == null)
         {
            throw new ArgumentNullException("screenModel");
         }

         #endregion

         // A screen model that is not a ModuleScreenModel makes this null, which skips straight to
         // the final null return.
         var moduleScreenModel = screenModel as ModuleScreenModel;

         if (moduleScreenModel != null)
         {
            // A null result here leads to the warning branch below rather than to the children
            // scan.
            var machineObject = moduleScreenModel.MachineObject.ToModelObject<IToolWithSmartInterface>();
            if (machineObject != null)
            {
               // The cast to IMachineObjectData gives access to Children, and only direct children
               // are checked. The match is an exact, case-sensitive ordinal comparison, so a child
               // whose description name is "smartsyringedescription" would not count.
               bool hasChildSmartSyringe =
                  ((IMachineObjectData)machineObject).Children.Any(child => child.DescriptionName.Equals("SmartSyringeDescription"));

               if (hasChildSmartSyringe)
               {
                  logger.Debug(
                     CultureInfo.InvariantCulture,
                     "Adding an extension  ChangeNeedleAndPlungerScreenMenuOption " +
                     "to module screen for {0}.",
                     moduleScreenModel.MachineObject.Name);

                  // As with the other module actions, it receives the screen model and an empty
                  // string array.
                  return new ChangeNeedleAndPlungerUserAction(moduleScreenModel, new string[0]);
               }

               // A tool without a smart syringe child is logged at Info level, not as a warning,
               // and gets no action.
               logger.Info(
                  CultureInfo.InvariantCulture,
                  "{0} doesn't support smart-syringes. No menu option extension " +
                  "is added.",
                  moduleScreenModel.MachineObject.Name);

               return null;
            }

             // This should hopefully not happen anymore.
             logger.Warn( 
               CultureInfo.InvariantCulture,
                "MachineObject is not an 'IToolWithSmartInterface'. No menu option extension is added.");

             return null;

         }

         // Non-module screen models end here with no log entry at all.
         return null;
      }
   }
}
