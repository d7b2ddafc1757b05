/*
 * A wizard screen model that creates a tray holder and fills its slots with racks or well plates.
 * When the screen is created, the model loads description and type lists from the data service and
 * picks default selections. The selection setters keep the valid rack count in step through
 * SetNumberOfRacks. The create action switches off editing, then runs the creation as a task whose
 * continuations report failure or return to the previous screen. While it runs,
 * isCreatingTraySystem blocks the hardware-button handlers. If creation fails partway, the tray
 * holder created so far is deleted and the error is passed on to the task's failure handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;

using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;

using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

using R = Telbezo.Palplus.Resources;
using TerminalResources = Telbezo.Palplus.Resources.TerminalResources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class TraysystemWizardScreenModel : ApplicationScreenModelBase
    {   
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.TraysystemWizardScreenModel");

        public const string ParameterEditCancelled = "ParameterEditCancelled";
        internal const string ParameterListChanged = "ParameterListChanged";
        internal const string InfoTextChanged = "InfoText";

        /// <summary>
        /// Description and object lists are filled in HandleScreenCreated and stay null until then;
        /// members that read them need that method to have run first.
        /// </summary>
        private List<IMachineObjectDescriptionData> trayholderDescriptionList;
        private List<IMachineObjectDescriptionData> traySlotDescriptionList;
        private List<IMachineObjectDescriptionData> rackDescriptionList;
        private List<IMachineObjectData> vialTypeList;

        /// <summary>
        /// rackOrWellplateTypeList always points at either rackTypeList or wellPlateTypeList,
        /// depending on whether the selected rack description has the IRack capability.
        /// </summary>
        private List<IMachineObjectData> rackOrWellplateTypeList;
        private List<IMachineObjectData> rackTypeList;
        private List<IMachineObjectData> wellPlateTypeList;

        /// <summary>
        /// Selection indices into the lists above; -1 means nothing can be selected because the
        /// list is empty or no default was found.
        /// </summary>
        private int selectedTrayholderDescriptionIndex;
        private int selectedTraySlotDescriptionIndex;
        private int selectedRackDescriptionIndex;
        private int selectedRackOrWellplateTypeIndex;
        private int selectedVialTypeIndex;
        
        private int numberOfRacks;
        
        /// <summary>
        /// Passed to ActivatePreviousScreen after a successful creation, with IsClosed set.
        /// </summary>
        private readonly TaskListScreenModel.TaskStatus taskStatus = new TaskListScreenModel.TaskStatus();
        private string infoText;
        private bool isInEditMode;
        /// <summary>
        /// Set inside the creation task and cleared in its OnTerminate continuation, so it covers
        /// the whole run, including failure.
        /// </summary>
        private bool isCreatingTraySystem;

        public TraysystemWizardScreenModel()
        {
            infoText = TerminalResources.InfoText_TraysystemWizard; 
            isInEditMode = false;

            // The action can run only while no utility activity is running, the screen is not in
            // edit mode, and editing is allowed; CreateNewTraysystem clears CanBeEdited so the
            // action cannot start twice.
            CreateTraySystemUserAction = new GenericUserAction
                                         {
                                             Name = "CreateTraySystem",
                                             Text = TerminalResources.MenuItem_NewOrAdd,
                                             IsAvailableMethod = () => true,
                                             IsExecutableMethod = () => !IsUtilityActivityRunning && !IsInEditMode && CanBeEdited,
                                             ActionMethod = CreateNewTraysystem,
                                         };
        }

        public override string StatusText
        {
            get { return TerminalResources.StatusText_TraysystemWizard; }
        }

        public IEnumerable<IMachineObjectDescriptionData> TrayholderDescriptionList { get { return trayholderDescriptionList; } }

        public int SelectedTrayholderDescriptionIndex
        {
            get
            {
                return selectedTrayholderDescriptionIndex;
            }
            set
            {
                // The rack count is recomputed only on a real change, because the allowed number
                // of racks depends on the tray holder kind.
                if (value != selectedTrayholderDescriptionIndex)
                {
                    selectedTrayholderDescriptionIndex = value;
                    SetNumberOfRacks();
                }
            }
        }

        public IEnumerable<IMachineObjectDescriptionData> TraySlotDescriptionList { get { return traySlotDescriptionList; } }

        public int SelectedTraySlotDescriptionIndex
        {
            get
            {
                return selectedTraySlotDescriptionIndex;
            }
            set
            {
                selectedTraySlotDescriptionIndex = value;
            }
        }

        public IEnumerable<IMachineObjectDescriptionData> RackDescriptionList { get { return rackDescriptionList; } }

        public int SelectedRackDescriptionIndex
        {
            get
            {
                return selectedRackDescriptionIndex;
            }
            set
            {
                if (value != selectedRackDescriptionIndex)
                {
                    selectedRackDescriptionIndex = value;

                    // The rack description's IRack capability decides whether rack types or well
                    // plate types are offered, so the type list the view binds to can switch here.
                    if (rackDescriptionList[selectedRackDescriptionIndex].HasCapability("IRack"))
                    {
                        rackOrWellplateTypeList = rackTypeList;
                    }
                    else 
                    {
                        rackOrWellplateTypeList = wellPlateTypeList;
                    }
                    
                    // The type index is reset because the old index referred to the other list;
                    // the count check uses rackTypeList whichever list was chosen.
                    selectedRackOrWellplateTypeIndex = rackTypeList.Count > 0 ? 0 : -1;

                    SetNumberOfRacks();

                    // VialTypeCanBeEdited depends on the selected rack description, so dependents
                    // are told to check editability again.
                    OnPropertyChanged(CanBeEditedChanged);
                }
            }
        }

        public IEnumerable<IMachineObjectData> VialTypeList { get { return vialTypeList; } }

        public int SelectedVialTypeIndex
        {
            get
            {
                return selectedVialTypeIndex;
            }
            set
            {
                selectedVialTypeIndex = value;
            }
        }

        public bool VialTypeCanBeEdited
        {
            // Vial types apply only to rack descriptions with the IRack capability; well plates
            // carry no vial type.
            get { return CanBeEdited && rackDescriptionList[selectedRackDescriptionIndex].HasCapability("IRack"); }
        }

        public IEnumerable<IMachineObjectData> RackTypeList { get { return rackOrWellplateTypeList; } }

        public int SelectedRackOrWellplateTypeIndex
        {
            get
            {
                return selectedRackOrWellplateTypeIndex;
            }
            set
            {
                // Unlike the tray holder setter, this one recomputes the rack count even when the
                // value is unchanged.
                selectedRackOrWellplateTypeIndex = value;

                SetNumberOfRacks();
            }
        }

        public int NumberOfRacks
        {
            get
            {
                return numberOfRacks;
            }
            set
            {
                // ParameterListChanged is raised on every assignment, even when the value is the
                // same.
                numberOfRacks = value;
                OnPropertyChanged(ParameterListChanged);   
            }
        }

        public IUserAction CreateTraySystemUserAction { get; private set; }

        public override IUserAction DefaultUserAction
        {
            get { return CreateTraySystemUserAction; }
        }

        public string InfoText
        {
            get
            {
                // A null info text is shown as an empty string.
                return infoText ?? string.Empty;
            }
            set
            {
                if (infoText != value)
                {
                    infoText = value;
                    OnPropertyChanged(InfoTextChanged);
                }
            }
        }

        public bool IsInEditMode
        {
            get { return isInEditMode; }
            set
            {
                if (value != isInEditMode)
                {
                    isInEditMode = value;
                    // The create action's executability depends on edit mode, so the action state
                    // is refreshed when the mode changes.
                    OnActionsChanged(EventArgs.Empty);
                }
            }
        }

        #region Eventhandling
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = Controller;

            if (controller == null) return;

            try
            {
                var dataService = controller.MachineServices.DataService;

                // A tray holder description is kept only if its access level shares at least one
                // bit with the user's role and it is creatable; the list is sorted by name so the
                // indices match the order shown.
                trayholderDescriptionList = dataService.GetMachineObjectDescriptionsByCapability("I3SlotTrayHolder").Where(x => (x.AccessLevel & controller.UserRole) > 0 && x.HasCapability("ICreatable")).OrderBy(x => x.Name).ToList();
                // The preferred default is found by description name; if it is absent, the first
                // entry is used, or -1 when the list is empty.
                selectedTrayholderDescriptionIndex = trayholderDescriptionList.FindIndex(p => p.DescriptionName.Equals("TrayHolderRectangleDescription"));

                if (selectedTrayholderDescriptionIndex == -1)
                {
                    selectedTrayholderDescriptionIndex = trayholderDescriptionList.Count > 0 ? 0 : -1;
                }

                // The slot list holds at most this one description, so its index is either 0 or
                // -1.
                var trayslotDescription = dataService.GetMachineObjectDescription("TraySlotRectangleDescription");
                traySlotDescriptionList = new List<IMachineObjectDescriptionData>();

                if (trayslotDescription != null)
                {
                    traySlotDescriptionList.Add(trayslotDescription);
                }

                selectedTraySlotDescriptionIndex = traySlotDescriptionList.Count > 0 ? 0 : -1;

                rackDescriptionList = new List<IMachineObjectDescriptionData>();
                // Rack descriptions come from the ITray capability with no access-level filter;
                // the first one becomes the default.
                rackDescriptionList.AddRange(dataService.GetMachineObjectDescriptionsByCapability("ITray"));
                selectedRackDescriptionIndex = rackDescriptionList.Count > 0 ? 0 : -1;

                //RackTypeList
                rackTypeList = new List<IMachineObjectData>(dataService.GetMachineObjects(MachineObjectReference.FromDescription("RackTypeRectangleDescription"), ParameterFragment.ExcludeListEntries));

                wellPlateTypeList = new List<IMachineObjectData>(dataService.GetMachineObjects(MachineObjectReference.FromDescription("WellPlateTypeRectangleDescription"), ParameterFragment.ExcludeListEntries));

                // Rack types are offered first, matching the default rack description chosen at
                // index 0.
                rackOrWellplateTypeList = rackTypeList;

                // If no type named "VT15" exists, the index stays -1, and SetNumberOfRacks then
                // falls back to 3 racks.
                selectedRackOrWellplateTypeIndex = rackOrWellplateTypeList.FindIndex(p => p.Name.Equals("VT15"));

                //VialTypeList
                vialTypeList = new List<IMachineObjectData>(dataService.GetMachineObjects(MachineObjectReference.FromDescription("VialTypeDescription")));

                // The default vial type is looked up before the liners are appended. The index
                // therefore points into the vial part, while liners can still be chosen from the
                // same list.
                selectedVialTypeIndex = vialTypeList.FindIndex(p => p.Name.Equals("20-CV Magnetic"));

                var linerList = new List<IMachineObjectData>(dataService.GetMachineObjects(MachineObjectReference.FromDescription("LinerTypeDescription")));

                vialTypeList.AddRange(linerList);

                // The rack count can only be computed after both the tray holder list and the type
                // list exist.
                SetNumberOfRacks();
            }
            catch (PalException exc)
            {
                // Only PalException is caught; any list not reached before the failure stays null.
                logger.ErrorException("Operation failed: ", exc);
            }
        }

        #region ITexts

        /// <summary>
        /// The description text is used as a resource key; when ResolveText returns null, the key
        /// itself is returned.
        /// </summary>
        public string GetMachineObjectName(string description)
        {
            // Without a text for the description its name is shown (the view strips "Description").
            return ModelTranslations.ResolveText(R.CoreMachineObjectResources.ResourceManager, description, string.Empty, string.Empty) ?? description;
        }

        #endregion

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each time the screen is shown, the info text, parameter list and action state are raised
        /// again, so the view reflects the current values.
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            OnPropertyChanged(InfoTextChanged);
            OnPropertyChanged(ParameterListChanged);
            OnActionsChanged(EventArgs.Empty);

        }
        #endregion

        /// <summary>
        /// Editing is switched off before the task exists, so the create action and editing are
        /// blocked during creation. On failure the OnFail continuation switches editing back on.
        /// </summary>
        public void CreateNewTraysystem()
        {
            var controller = Controller;

            if (controller == null) return;

            CanBeEdited = false;

            try
            {
                // Continuations run on the scheduler of the calling synchronization context, so
                // dialogs and screen switches happen there.
                var taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                var createTraySystemTask = new Task(
                    () =>
                    {
                        // The flag is set inside the task body, so the button handlers ignore
                        // input only once the creation is actually running.
                        isCreatingTraySystem = true;

                        CreateNewTraySystemAsync(controller);
                    });

                createTraySystemTask.ContinueWith(
                    new Continuation
                        {
                            OnFail = task =>
                            {
                                logger.ErrorException("Could not create Traysystem.", task.Exception);
                                ScreenHelper.ShowErrorDialog(controller.TerminalShell, R.TerminalResources.DialogTitle_NewModule, R.MessagesKeys.MessageCreateModuleFailed.FormatMessage());
                                // After a failure, editing is allowed again and the actions are
                                // refreshed so the user can retry. On success the screen is left
                                // instead.
                                CanBeEdited = true;
                                OnActionsChanged(EventArgs.Empty);
                            },
                            OnSucceed = task =>
                            {
                                taskStatus.IsClosed = true;
                                controller.ActivatePreviousScreen(taskStatus);
                            },
                            OnTerminate = task =>
                            {
                                isCreatingTraySystem = false;
                            }
                        },
                        taskScheduler);

                createTraySystemTask.Start();
            }
            catch (PalException exc)
            {
                logger.ErrorException("Operation failed: ", exc);
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, R.TerminalResources.DialogTitle_NewModule, R.MessagesKeys.MessageCreateModuleFailed.FormatMessage());
            }
        }

        /// <summary>
        /// Validates the tray holder selection before anything is created, then creates the holder
        /// and a rack object for each child slot, up to numberOfRacks. Every PalException thrown
        /// after the holder exists leads to the holder being deleted.
        /// </summary>
        private void CreateNewTraySystemAsync(TerminalController controller)
        {
            IMachineObjectData trayHolder = null;

            if (trayholderDescriptionList.ElementAtOrDefault(selectedTrayholderDescriptionIndex) == null)
            {
                throw new PalInvalidOperationException("No Trayholder selected.");
            }

            try
            {
                // The description entry's Name, not its DescriptionName, is used as the
                // description reference for naming and creating the holder.
                var trayholderDescription = trayholderDescriptionList[selectedTrayholderDescriptionIndex].Name;
                var generatedName = controller.MachineServices.DataService.GenerateObjectName(MachineObjectReference.FromDescription(trayholderDescription));

                // Create the trayholder
                trayHolder = controller.MachineServices.DataService.CreateMachineObject(MachineObjectReference.FromObject(trayholderDescription, generatedName));

                // Counts visited child slots. With numberOfRacks = 2, only the first two children
                // of the holder get a rack.
                var numberOfSlots = 0;

                // trayholder only have 3 slots
                foreach (var childRef in trayHolder.Children)
                {
                    if (numberOfSlots >= numberOfRacks)
                    {
                        break;
                    }

                    // Create and add a child ITray
                    if (selectedRackDescriptionIndex >= 0)
                    {
                        // The child reference is resolved to the slot object, whose reference
                        // becomes the parent of the new rack.
                        var traySlot = controller.MachineServices.DataService.GetMachineObject(childRef);

                        var rackDescription = rackDescriptionList[selectedRackDescriptionIndex].Name;
                        var generatedRackName = controller.MachineServices.DataService.GenerateObjectName(MachineObjectReference.FromDescription(rackDescription));
                        var rackObject = MachineServices.DataService.CreateMachineObject(MachineObjectReference.FromObject(rackDescription, generatedRackName), traySlot.GetReference());

                        // The model type of the new object decides the branch: Rack, then
                        // BRUNMRRack, and anything else is treated as a well plate.
                        if (rackObject.ToModelObject<Rack>() != null)
                        {
                            // These checks run after the rack object has been created, so a failed
                            // check is cleaned up by deleting the tray holder in the catch below.
                            if (rackTypeList.ElementAtOrDefault(selectedRackOrWellplateTypeIndex) == null)
                            {
                                throw new PalInvalidOperationException("No RackType selected.");
                            }

                            if (vialTypeList.ElementAtOrDefault(selectedVialTypeIndex) == null)
                            {
                                throw new PalInvalidOperationException("No VialType selected.");
                            }

                            // The rack type is saved before the vial type check, which queries
                            // matching objects through this rack's reference.
                            var rack = rackObject.CreateUpdateObject().ToModelObject<Rack>();
                            rack.RackType.Value = rackTypeList.ElementAtOrDefault(selectedRackOrWellplateTypeIndex) != null ? rackTypeList.ElementAtOrDefault(selectedRackOrWellplateTypeIndex).GetReference() : null;

                            MachineServices.DataService.SaveMachineObject(rack);

                            if (vialTypeList.ElementAtOrDefault(selectedVialTypeIndex) != null)
                            {
                                bool supported = false;

                                // The vial type counts as supported only if some matching object
                                // has the same ObjectId; otherwise creation aborts.
                                foreach (var pos in MachineServices.DataService.GetMatchingObjects(rackObject.GetReference(), (ParameterDescription<MachineObjectReference>)rackObject.ToModelObject<Rack>().RackItemType.ParameterDescription))
                                {
                                    var selectedVialType = vialTypeList.ElementAtOrDefault(selectedVialTypeIndex);
                                    if (selectedVialType != null && pos.ObjectId == selectedVialType.ObjectId)
                                    {
                                        supported = true;
                                        break;
                                    }
                                }

                                if (!supported)
                                {
                                    throw new PalInvalidOperationException("VialType is invalid.");
                                }
                            }

                            // A fresh update object is taken from rackObject before the item type
                            // is set and saved a second time.
                            rack = rackObject.CreateUpdateObject().ToModelObject<Rack>();
                            rack.RackItemType.Value = vialTypeList.ElementAtOrDefault(selectedVialTypeIndex) != null ? vialTypeList[selectedVialTypeIndex].GetReference() : null;
                            MachineServices.DataService.SaveMachineObject(rack);
                        }
                        else if (rackObject.ToModelObject<BRUNMRRack>() != null)
                        {
                            if (rackTypeList.ElementAtOrDefault(selectedRackOrWellplateTypeIndex) == null)
                            {
                                throw new PalInvalidOperationException("No RackType selected.");
                            }

                            if (vialTypeList.ElementAtOrDefault(selectedVialTypeIndex) == null)
                            {
                                throw new PalInvalidOperationException("No VialType selected.");
                            }

                            var elvoriaNmrRack = rackObject.CreateUpdateObject().ToModelObject<BRUNMRRack>();
                            elvoriaNmrRack.RackType.Value = rackTypeList.ElementAtOrDefault(selectedRackOrWellplateTypeIndex) != null ? rackTypeList.ElementAtOrDefault(selectedRackOrWellplateTypeIndex).GetReference() : null;
                            MachineServices.DataService.SaveMachineObject(elvoriaNmrRack);

                            if (vialTypeList.ElementAtOrDefault(selectedVialTypeIndex) != null)
                            {
                                bool supported = false;

                                foreach (var pos in MachineServices.DataService.GetMatchingObjects(rackObject.GetReference(), (ParameterDescription<MachineObjectReference>)rackObject.ToModelObject<BRUNMRRack>().RackItemType.ParameterDescription))
                                {
                                    var selectedVialType = vialTypeList.ElementAtOrDefault(selectedVialTypeIndex);
                                    if (selectedVialType != null && pos.ObjectId == selectedVialType.ObjectId)
                                    {
                                        supported = true;
                                        break;
                                    }
                                }

                                if (!supported)
                                {
                                    throw new PalInvalidOperationException("VialType is invalid.");
                                }
                            }

                            elvoriaNmrRack = rackObject.CreateUpdateObject().ToModelObject<BRUNMRRack>();
                            elvoriaNmrRack.RackItemType.Value = vialTypeList.ElementAtOrDefault(selectedVialTypeIndex) != null ? vialTypeList[selectedVialTypeIndex].GetReference() : null;
                            MachineServices.DataService.SaveMachineObject(elvoriaNmrRack);
                        }
                        else // well plate
                        {
                            // Well plates read the shared type index from wellPlateTypeList and
                            // get no vial type.
                            if (wellPlateTypeList.ElementAtOrDefault(selectedRackOrWellplateTypeIndex) == null)
                            {
                                throw new PalInvalidOperationException("No WellPlateType selected.");
                            }

                            var wellPlateObject = rackObject.CreateUpdateObject().ToModelObject<WellPlate>();
                            wellPlateObject.WellPlateType.Value = wellPlateTypeList.ElementAtOrDefault(selectedRackOrWellplateTypeIndex) != null ? wellPlateTypeList[selectedRackOrWellplateTypeIndex].GetReference() : null;
                            MachineServices.DataService.SaveMachineObject(wellPlateObject);
                        }
                    }

                    // The counter is increased for every visited slot, whether or not a rack was
                    // created.
                    numberOfSlots++;
                }
            }
            catch (PalException exc)
            {
                // The error is logged, the partly built tray holder is deleted if it was created,
                // and the exception is rethrown so the task's OnFail handler reports it.
                logger.ErrorException("Error while creating traysystem.", exc);

                if (trayHolder != null)
                {
                    MachineServices.DataService.DeleteMachineObject(trayHolder.GetReference());
                }

                throw;
            }
        }

        #region HandleHardButtons

        /// <summary>
        /// Cancelling is signalled to listeners only while in edit mode; otherwise the request is
        /// ignored.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            if (IsInEditMode)
            {
                OnPropertyChanged(ParameterEditCancelled);
            }
        }

        public override void HandleBackButtonPressed()
        {
            // Back is ignored while a utility activity or the creation runs. In edit mode it
            // cancels the edit instead of leaving the screen.
            if (IsUtilityActivityRunning || isCreatingTraySystem)
            {
                return;
            }

            if (isInEditMode)
            {
                HandleCancelEditingRequested();
            }
            else
            {
                base.HandleBackButtonPressed();
            }
        }

        public override void HandleHomeButtonPressed()
        {
            // Home is blocked during creation; otherwise it acts like Back, including Back's own
            // checks.
            if (isCreatingTraySystem)
            {
                return;
            }

            HandleBackButtonPressed();
        }

        public override void HandleStopButtonPressed()
        {
            // Stop is ignored in edit mode and during creation; otherwise the base handling
            // applies.
            if (IsInEditMode || isCreatingTraySystem)
            {
                return;
            }

            base.HandleStopButtonPressed();
        }

        public override void HandleBothFunctionButtonsPressed()
        {
            // Pressing both function buttons does nothing while editing, during a utility activity
            // or during creation.
            if (IsInEditMode || IsUtilityActivityRunning || isCreatingTraySystem)
            {
                return;
            }

            base.HandleBothFunctionButtonsPressed();
        }

        #endregion

        /// <summary>
        /// Computes the allowed rack count from the selected type's SlotSpan parameter. With no
        /// holder or type selected, or no SlotSpan, the count is 3. For a holder that is not
        /// TrayCoolerRectangleDescription and a SlotSpan below 3, the count is 4 − SlotSpan:
        /// SlotSpan 1 gives 3 racks and SlotSpan 2 gives 2. Any other case gives 1.
        /// </summary>
        private void SetNumberOfRacks()
        {
            var selectedTrayholderDescription = trayholderDescriptionList.ElementAtOrDefault(SelectedTrayholderDescriptionIndex);
            var selectedRackType = rackOrWellplateTypeList.ElementAtOrDefault(SelectedRackOrWellplateTypeIndex);

            if (selectedTrayholderDescription == null || selectedRackType == null)
            {
                NumberOfRacks = 3;
                return;
            }

            // The parameter is read by name from the selected type object; a type without it is
            // handled below as 3 racks.
            IParameter slotSpan = rackOrWellplateTypeList[selectedRackOrWellplateTypeIndex].GetParameter("SlotSpan");

            if (slotSpan != null)
            {
                // The cast unboxes slotSpan.Value, so the value must be stored as an int.
                if (((int)slotSpan.Value < 3) && !selectedTrayholderDescription.DescriptionName.Equals("TrayCoolerRectangleDescription"))
                {
                    NumberOfRacks = 4 - (int)slotSpan.Value;
                }
                else
                {
                    NumberOfRacks = 1;
                }
            }
            else
            {
                NumberOfRacks = 3;
            }
        }
    }
}
