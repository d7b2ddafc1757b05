/*
 * Screen model for setting up an agitator module that turns the module's per-position reserved
 * flags and vial types into a short list of editable parameters. LoadParameter re-reads the
 * module, picks a picture once, and fills two ordered lists: reserved flags starting at position 2
 * and vial types starting at position 1. CreateVialTypeParameters then builds the visible list
 * from a reserved-count parameter that exists only in this model, the position 1 vial type, and
 * the vial types of the reserved trailing positions. SaveChangedParameter maps an edit of that
 * count or of the position 1 vial type onto many machine parameters. It saves one update object
 * and calls LoadParameter again, so all lists are rebuilt after every accepted change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
   /// <summary>
   /// The reserved-count parameter is never written to the machine object by SaveChangedParameter.
   /// It is only translated into the module's reserved flags and vial types.
   /// </summary>
   public class SetupAgitatorScreenModel : SetupPalModulesScreenModel
   {
      #region Fields

      /// <summary>
      /// Property name raised through OnPropertyChanged when Image is assigned; it matches the name
      /// of the Image property.
      /// </summary>
      internal const string ImageChanged = "Image";

      private readonly static Logger logger = LogManager.GetLogger(typeof(SetupAgitatorScreenModel).FullName);

      /// <summary>
      /// Visible parameters returned by Parameters, cleared and refilled by LoadParameter for each
      /// known agitator type.
      /// </summary>
      private List<IParameter> parameters = new List<IParameter>();

      /// <summary>
      /// Built once, on the first LoadParameter, so its choice list follows the position count seen
      /// at that time.
      /// </summary>
      private IParameterDescription<int> numberOfReservedPosParameterDescription;

      /// <summary>
      /// Reserved flags in position order, where index i is position i + 2. SaveChangedParameter
      /// sets them so that the reserved flags form a block at the end.
      /// </summary>
      private List<IParameter> reservedPositionParameters = new List<IParameter>();

      /// <summary>
      /// Vial types, where index i is position i + 1; index 0 is edited on behalf of every
      /// unreserved position.
      /// </summary>
      private List<IParameter> positionVialTypesParameters = new List<IParameter>();

      /// <summary>
      /// Taken from the agitator's MaxIndex on each load; selects the picture, the count choices
      /// and the display captions.
      /// </summary>
      private int numberOfAgitatorPositions;

      #endregion Fields

      #region Constructors

      public SetupAgitatorScreenModel(ApplicationWorkflowBase workflowBase, IMachineObjectData palModule)
          : base(workflowBase, palModule)
      {
         // Rejects any module that does not convert to IAgitator, so later ToModelObject calls can
         // assume an agitator.
         if (Module.ToModelObject<IAgitator>() == null)
            throw new ArgumentException("palModule is not of type IAgitator");
      }

      #endregion Constructors

      #region Methods

      internal override void LoadParameter()
      {
         TerminalController controller = Controller;
         // Without a controller nothing is reloaded, and the lists keep their previous content.
         if (controller == null)
            return;

         // Re-read with AllParameters so the flag, vial type and cover plate parameters are
         // present; a null result keeps the current Module.
         Module = controller.MachineServices.DataService.GetMachineObject(Module.GetReference(), ParameterFragment.AllParameters) ?? Module;
         IAgitator agitator = Module.ToModelObject<IAgitator>();
         numberOfAgitatorPositions = agitator.MaxIndex.Value;

         // The picture is chosen only while Image is null. GSTmVAP is tested before the position
         // count, so it gets its own picture whatever its MaxIndex is. If no case matches, Image
         // stays null, the change is still raised, and the next load tries again.
         if (Image == null)
         {
            if (agitator is GSTmVAP)
               Image = controller.ImageLocator.GetImageByName("GSTmVAPPositions");
            else if (numberOfAgitatorPositions == 4)
               Image = controller.ImageLocator.GetImageByName("Agitator4Positions");
            else if (numberOfAgitatorPositions == 6)
               Image = controller.ImageLocator.GetImageByName("Agitator6Positions");
            OnPropertyChanged(ImageChanged);
         }

         // Must run after numberOfAgitatorPositions is set, because the choice list depends on it.
         if (numberOfReservedPosParameterDescription is null)
            InitializeNumberOfReservedPosParameterDescription();

         // Each branch clears and refills the lists from the concrete type. FirstOrDefault gives
         // null for a name not found, and that null is still added, so list indices keep lining up
         // with positions.
         if(agitator is Agitator)
         {
            Agitator agit = agitator as Agitator;
            reservedPositionParameters.Clear();
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos2Reserved.Name)));
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos3Reserved.Name)));
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos4Reserved.Name)));
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos5Reserved.Name)));
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos6Reserved.Name)));

            positionVialTypesParameters.Clear();
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos1VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos2VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos3VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos4VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos5VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos6VialType.Name)));

            parameters.Clear();
            // The cover plate type is looked up in Module.Parameters and, when found, comes before
            // the count and vial type entries added later.
            IParameter pCoverPlateType = Module.Parameters.FirstOrDefault(x => x.Name.Equals(agit.CoverPlateType.Name));
            if (pCoverPlateType != null)
               parameters.Add(pCoverPlateType);
         }
         else if (agitator is GSTStirredAgitator)
         {
            GSTStirredAgitator agit = agitator as GSTStirredAgitator;
            reservedPositionParameters.Clear();
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos2Reserved.Name)));
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos3Reserved.Name)));
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos4Reserved.Name)));
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos5Reserved.Name)));
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos6Reserved.Name)));

            positionVialTypesParameters.Clear();
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos1VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos2VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos3VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos4VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos5VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos6VialType.Name)));

            parameters.Clear();
            IParameter pCoverPlateType = Module.Parameters.FirstOrDefault(x => x.Name.Equals(agit.CoverPlateType.Name));
            if (pCoverPlateType != null)
               parameters.Add(pCoverPlateType);
         }
         else if (agitator is GSTCooledAgitator)
         {
            GSTCooledAgitator agit = agitator as GSTCooledAgitator;
            reservedPositionParameters.Clear();
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos2Reserved.Name)));
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos3Reserved.Name)));
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos4Reserved.Name)));
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos5Reserved.Name)));
            reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos6Reserved.Name)));

            positionVialTypesParameters.Clear();
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos1VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos2VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos3VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos4VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos5VialType.Name)));
            positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos6VialType.Name)));

            parameters.Clear();
            IParameter pCoverPlateType = Module.Parameters.FirstOrDefault(x => x.Name.Equals(agit.CoverPlateType.Name));
            if (pCoverPlateType != null)
               parameters.Add(pCoverPlateType);
         }
         else if (agitator is GSTAgitator4x40mL)
         {
             // This type has only three reserved flags (positions 2 to 4) and four vial types, and
             // no cover plate entry.
             GSTAgitator4x40mL agit = agitator as GSTAgitator4x40mL;
             reservedPositionParameters.Clear();
             reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos2Reserved.Name)));
             reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos3Reserved.Name)));
             reservedPositionParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos4Reserved.Name)));

             positionVialTypesParameters.Clear();
             positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos1VialType.Name)));
             positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos2VialType.Name)));
             positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos3VialType.Name)));
             positionVialTypesParameters.Add(agit.Parameters.FirstOrDefault(x => x.Name.Equals(agit.Pos4VialType.Name)));

             parameters.Clear();
         }
         else if (agitator is GSTmVAP)
         {
            // No reserved flags are collected here, so every position is treated as unreserved
            // later on.
            GSTmVAP mVap = agitator as GSTmVAP;
            reservedPositionParameters.Clear();

            positionVialTypesParameters.Clear();
            positionVialTypesParameters.Add(mVap.Parameters.FirstOrDefault(x => x.Name.Equals(mVap.Pos1VialType.Name)));
            positionVialTypesParameters.Add(mVap.Parameters.FirstOrDefault(x => x.Name.Equals(mVap.Pos2VialType.Name)));
            positionVialTypesParameters.Add(mVap.Parameters.FirstOrDefault(x => x.Name.Equals(mVap.Pos3VialType.Name)));
            positionVialTypesParameters.Add(mVap.Parameters.FirstOrDefault(x => x.Name.Equals(mVap.Pos4VialType.Name)));
            positionVialTypesParameters.Add(mVap.Parameters.FirstOrDefault(x => x.Name.Equals(mVap.Pos5VialType.Name)));
            positionVialTypesParameters.Add(mVap.Parameters.FirstOrDefault(x => x.Name.Equals(mVap.Pos6VialType.Name)));

            parameters.Clear();
         }

         // Appends to the list the branch above just cleared.
         CreateVialTypeParameters();

         OnPropertyChanged(ParametersChanged);
      }

      public override IEnumerable<IParameter> Parameters
      {
         get { return this.parameters; }
      }

      protected override void HandleScreenCreated(object sender, EventArgs e)
      {
         base.HandleScreenCreated(sender, e);

         var controller = Controller;
      }

      #endregion Methods

      #region Properties

      public Image Image { get; set; }

      #endregion Properties

      /// <summary>
      /// Appends the count parameter (not for GSTmVAP), the position 1 vial type, then the vial
      /// types of the last N positions, where N is the number of set flags. Example: six positions
      /// with Pos5Reserved and Pos6Reserved true gives N = 2, a count of 2, then vial type indices
      /// 0, 4 and 5, which are positions 1, 5 and 6.
      /// </summary>
      private void CreateVialTypeParameters()
      {
         int numberOfReservedPositions;

         if (Module.ToModelObject<IAgitator>() is GSTmVAP)
         {
             numberOfReservedPositions = 0;
         }
         else
         {
             // Counts set flags wherever they are, by converting each value with
             // Convert.ToBoolean.
             numberOfReservedPositions = reservedPositionParameters.Count(parameter => Convert.ToBoolean(parameter.Value));
             // A new parameter is created on each load, holding the counted value.
             this.parameters.Add((IParameter)this.numberOfReservedPosParameterDescription.CreateParameter(numberOfReservedPositions));
         }

         this.parameters.Add(this.positionVialTypesParameters.ElementAt(0));

         // The start index Count - N picks the trailing N vial types; with N = 0 the loop adds
         // nothing.
         for (int index = this.positionVialTypesParameters.Count - numberOfReservedPositions; index < this.positionVialTypesParameters.Count; index++)
         {
            this.parameters.Add(this.positionVialTypesParameters.ElementAt(index));
         }
      }

      /// <summary>
      /// Describes the count as an enumeration-restricted integer with Operator access, Expert
      /// visibility and default 0.
      /// </summary>
      private void InitializeNumberOfReservedPosParameterDescription()
      {
         ParameterFactory<int> factory = new ParameterFactory<int>();
         factory.Attributes = ParameterAttributes.ValidateAndSave | ParameterAttributes.EnumerationRestricted;
         factory.AccessLevel = AccessLevels.Operator;
         factory.Visibility = VisibilityLevels.Expert;

         // With six positions the choices run 0 to 5, because position 1 is not in the flag list.
         // Each caption gets the count and the first and last reserved position, for example 2
         // gives 5 and 6, matching the trailing flags SaveChangedParameter sets.
         if (numberOfAgitatorPositions == 6)
         {
            factory.Enumeration = new Enumeration<int>(new int[] { 0, 1, 2, 3, 4, 5 }, new string[] {
               "0",
               TerminalResources.FieldCaption_ReservedPosition,
               String.Format(TerminalResources.FieldCaption_ReservedPositions, "2", "5", "6"),
               String.Format(TerminalResources.FieldCaption_ReservedPositions, "3", "4", "6"),
               String.Format(TerminalResources.FieldCaption_ReservedPositions, "4", "3", "6"),
               String.Format(TerminalResources.FieldCaption_ReservedPositions, "5", "2", "6")
            });
         }
         else if (numberOfAgitatorPositions == 4)
         {
            // With four positions the choices run 0 to 3, for example 1 gives positions 4 to 4 and
            // 3 gives 2 to 4.
            factory.Enumeration = new Enumeration<int>(new int[] { 0, 1, 2, 3 }, new string[] {
               "0",
               String.Format(TerminalResources.FieldCaption_ReservedPositions, "1", "4", "4"),
               String.Format(TerminalResources.FieldCaption_ReservedPositions, "2", "3", "4"),
               String.Format(TerminalResources.FieldCaption_ReservedPositions, "3", "2", "4")
            });
         }

         // For any other position count no Enumeration is assigned.
         factory.DefaultValue = 0;
         numberOfReservedPosParameterDescription = factory.Create("ReservedPositions", "ReservedPositions");
      }

      /// <summary>
      /// An unchanged value does nothing. A changed value goes through one of three branches, each
      /// of which saves the update object and reloads.
      /// </summary>
      internal override void SaveChangedParameter(IParameter parameter, object value)
      {
         TerminalController controller = Controller;
         if (controller == null)
            return;

         try
         {
            // All SetValue calls of a branch go into this one update object, which is saved once.
            IMachineObjectData machineObject = Module.CreateUpdateObject();
            IAgitator agitator = Module.ToModelObject<IAgitator>();

            // A count change for GSTmVAP returns without saving.
            if (!object.Equals(value, parameter.Value) && parameter.Name == this.numberOfReservedPosParameterDescription.Name)
            {
                if (agitator is GSTmVAP)
                    return;
             
                int valueCurrently = Convert.ToInt16(value);

                // Example with five flags and value 2: indices 0 to 2 (positions 2 to 4) are
                // cleared, and indices 3 and 4 (positions 5 and 6) are set.
                for (int valueIndex = 0; valueIndex < this.reservedPositionParameters.Count - valueCurrently; valueIndex++)
                {
                    machineObject.SetValue(this.reservedPositionParameters.ElementAt(valueIndex).Name, false);
                }

                for (int valueIndex = this.reservedPositionParameters.Count - valueCurrently; valueIndex < this.reservedPositionParameters.Count; valueIndex++)
                {
                    machineObject.SetValue(this.reservedPositionParameters.ElementAt(valueIndex).Name, true);
                }

                // Continuing the example: 6 - 2 = 4, so positions 2 to 4 take the position 1 vial
                // type and newly unreserved positions share it. The loop starts at 1 because
                // position 1 already holds that value.
                int numberOfVialTypesReserved = this.positionVialTypesParameters.Count - valueCurrently;
                object valueOfActiveVialType = this.positionVialTypesParameters.ElementAt(0).Value;

                for (int valueIndex = 1; valueIndex < numberOfVialTypesReserved; valueIndex++)
                {
                    machineObject.SetValue(this.positionVialTypesParameters.ElementAt(valueIndex).Name, valueOfActiveVialType);
                }

                MachineServices.DataService.SaveMachineObject(machineObject);
                // Reloading rebuilds the visible list so that it shows the vial types of the new
                // reserved block.
                this.LoadParameter();
            }
            else if (!object.Equals(value, parameter.Value) && parameter.Name == this.positionVialTypesParameters.ElementAt(0).Name)
            {
                int numberOfReservedPositions;

                if (agitator is GSTmVAP)
                {
                    numberOfReservedPositions = 0;
                }
                else
                {
                    // The count is read from the visible list. If it is missing, the method
                    // returns without saving.
                    IParameter numberOfReservedPosParameter = this.parameters.FirstOrDefault(p => p.Name.Equals(this.numberOfReservedPosParameterDescription.Name));
                    if (numberOfReservedPosParameter == null)
                        return;

                    numberOfReservedPositions = Convert.ToInt16(numberOfReservedPosParameter.Value);
                }

                // Example: six vial types with 2 reserved gives 4, so positions 1 to 4 receive the
                // value.
                int numberOfUnreservedPositions = this.positionVialTypesParameters.Count - numberOfReservedPositions;

                for (int valueIndex = 0; valueIndex < numberOfUnreservedPositions; valueIndex++)
                {
                    machineObject.SetValue(this.positionVialTypesParameters.ElementAt(valueIndex).Name, value);
                }

                MachineServices.DataService.SaveMachineObject(machineObject);
                this.LoadParameter();
            }
            else if (!object.Equals(value, parameter.Value))
            {
               machineObject.SetValue(parameter.Name, value);
               MachineServices.DataService.SaveMachineObject(machineObject);
               this.LoadParameter();
            }
         }
         catch (PalException ex)
         {
            // Only PalException is handled here: it is logged, maintenance is stopped and an error
            // dialog is shown. Other exceptions propagate to the caller.
            logger.ErrorException("Save changed parameter value(s) failed: ", ex);
            StopMaintenance();
            ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_EditParameter, 
               ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed));
         }
      }

      internal override string GetParameterDisplayName(IParameter parameter)
      {
         // The position 1 vial type is labelled with the range of unreserved positions it stands
         // for.
         if (parameter.Name == this.positionVialTypesParameters.ElementAt(0).Name)
         {
            int numberOfReservedPositions = this.reservedPositionParameters.Count(p => Convert.ToBoolean(p.Value));
            // When every position but the first is reserved, the singular caption names only
            // position 1. Otherwise the range is 1 to positions minus reserved; for example 6 - 2
            // gives 1 to 4.
            if (numberOfReservedPositions == this.numberOfAgitatorPositions - 1)
            {
               return String.Format(TerminalResources.FieldName_UnreservedVialType, 1);
            }
            else
            {
               return String.Format(TerminalResources.FieldName_UnreservedVialTypes, 1, this.numberOfAgitatorPositions - numberOfReservedPositions);
            }
         }
         else if (parameter.Name == numberOfReservedPosParameterDescription.Name)
         {
            // The synthetic count uses a fixed caption, because it has no entry in the module's
            // translations.
            return TerminalResources.FieldName_ReservedVialPositions;
         }
         else
         {
            // Other names are looked up in the module's translations, falling back to the
            // description name when no text is found.
            return ModelTranslations.ResolveText(CoreMachineObjectResources.ResourceManager, this.Module.DescriptionName, parameter.ParameterDescription.Name) ?? parameter.ParameterDescription.Name;
         }
      }
   }
}
