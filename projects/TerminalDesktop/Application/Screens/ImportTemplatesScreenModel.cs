#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

#endregion Using Directives

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Screen that allows to import new Templates from USB. 
    /// </summary>
    public class ImportTemplatesScreenModel : ApplicationScreenModelBase, ITemplateFilterModel
    {
        #region Constants
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.ImportTemplatesScreenModel");
        
        /// <summary>
        /// Name of the TemplatedChanged property.
        /// </summary>
        public const string TemplatedChanged = "TemplatedChanged";

        /// <summary>
        /// Name of the InstructionTextChanged changed property.
        /// </summary>
        public const string InstructionTextChanged = "InstructionTextChanged";

        #endregion Constants

        #region Members

        /// <summary>
        /// List of all templates.
        /// </summary>
        private List<TemplateInfo> templates = new List<TemplateInfo>();

        /// <summary>
        /// List of filtered templates.
        /// </summary>
        private List<TemplateInfo> filteredTemplates = new List<TemplateInfo>();

        /// <summary>
        /// Container for the selected filter.
        /// </summary>
        private TemplateFilters templateFilters = new TemplateFilters();

        /// <summary>
        /// List of UserActions.
        /// </summary>
        private List<IUserAction> userActions = new List<IUserAction>();
        #endregion Members

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportTemplatesScreenModel"/> class.
        /// </summary>
        public ImportTemplatesScreenModel()
        {
            // Import is offered only to users whose role shares a bit with Service, and it runs
            // only once at least one template was read, whether or not any is selected.
            ImportTemplatesUserAction = new GenericUserAction()
                                            {
                                                Name = "Import",
                                                Text = Resources.TerminalResources.MenuItem_Import,
                                                IsAvailableMethod = () => HasRequiredAccessLevel(Base.AccessLevels.Service),
                                                IsExecutableMethod = () => templates.Count > 0,
                                                ActionMethod = () => ImportTemplates()
                                            };

            ExitScreenUserAction = new GenericUserAction()
                                       {
                                           Name = "Exit",
                                           Text = Resources.TerminalResources.MenuItem_Exit,
                                           IsAvailableMethod = () => true,
                                           IsExecutableMethod = () => true,
                                           ActionMethod = () => ExitScreen()
                                       };
        }

        #endregion Construction

        #region Members of ApplicationScreenModelBase

        /// <summary>
        /// Gets name of the status text to be displayed in status bar
        /// </summary>
        public override string StatusText
        {
            get
            {
                return Resources.TerminalResources.StatusText_ImportTemplates;
            }
        }

        /// <summary>
        /// Gets the description of the screen.
        /// </summary>
        public string InstructionText
        {
            get
            {
                return Resources.TerminalResources.InfoText_ImportTemplates;
            }
        }

        /// <summary>
        /// Called just before screen is shown after creation
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called just before screen is shown after show
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Runs on every activation, so the template list and user actions are rebuilt from the
            // USB device each time the screen comes back.
            OnPropertyChanged(InstructionTextChanged);
            UpdateTemplateInfos();

            // With nothing to import, Exit becomes the default so the operator is not left on an
            // action that cannot run.
            if (TemplateInfos.Any())
            {
                DefaultUserAction = ImportTemplatesUserAction;
            }
            else
            {
                DefaultUserAction = ExitScreenUserAction;
            }

            // The user action list was rebuilt in UpdateTemplateInfos, so listeners must re-read
            // UserActions.
            OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Called before screen is deactivated
        /// </summary>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called just before screen is created
        /// </summary>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets the user actions
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                return userActions;
            }
        }
        #endregion Members of ApplicationScreenModelBase

        #region Properties

        /// <summary>
        /// Gets the template info list.
        /// </summary>
        public IEnumerable<TemplateInfo> TemplateInfos
        {
            get
            {
                // Sorted by DescriptionName and re-evaluated on every enumeration, so flag changes
                // made during a loop are seen by later queries over the same list.
                return templates.OrderBy(p => p.MachineObjectReference.DescriptionName);
            }
        }

        /// <summary>
        /// Gets the template info list after running a template filter.
        /// </summary>
        public IEnumerable<TemplateInfo> FilteredTemplateInfos
        {
            get
            {
                return filteredTemplates;
            }
        }

        /// <summary>
        /// Gets the import templates userAction.
        /// </summary>
        public IUserAction ImportTemplatesUserAction { get; private set; }

        /// <summary>
        /// Gets the exit screen userAction.
        /// </summary>
        public IUserAction ExitScreenUserAction { get; private set; }
        #endregion Properties
        
        #region Methods

        /// <summary>
        /// Checks whether the controller has a certain role
        /// </summary>
        /// <param name="requiredRole">The role to check</param>
        /// <returns>true if the controller has the required role, false otherwise</returns>
        private bool HasRequiredAccessLevel(Base.AccessLevels requiredRole)
        {
            LocalTerminal.Application.Main.TerminalController controller = Controller;
            if (controller == null)
            {
                return false;
            }

            // Bitwise test: true if the role and the required level share any bit, e.g. a role
            // holding Service plus other bits still passes.
            return (controller.UserRole & requiredRole) > 0;
        }

        /// <summary>
        /// Retrieves all templates and updates the packageinfo list.
        /// </summary>
        private void UpdateTemplateInfos()
        {
            Main.TerminalController controller = Controller;

            // Without a controller the current templates and actions are kept unchanged.
            if (controller == null)
            {
                return;
            }

            // Import and Exit are always present. Category entries are inserted at index 0 later,
            // so they come before these two.
            templates.Clear();
            userActions.Clear();
            userActions.Add(ImportTemplatesUserAction);
            userActions.Add(ExitScreenUserAction);

            try
            {
                if (controller.IsUsbDeviceMounted)
                {
                    IEnumerable<IMachineObjectData> importedTemplates = controller.MachineServices.DataService.ImportTemplates(string.Empty);
                    templates.AddRange(importedTemplates.Select(p => new TemplateInfo(p)));

                    // Checking comes before filtering because the check sets the error and warning
                    // messages that a filter such as AcceptValidTemplatesFilter reads.
                    CheckTemplates();
                    FilterTemplates();
                }
            }
            catch (Base.Exceptions.PalException e)
            {
                // Only PalException is caught. The list then keeps whatever was added before the
                // failure.
                logger.ErrorException("Can not retrieve templates.", e);
            }
        }
        
        /// <summary>
        /// Retrieves all filtered templates and updates the packageinfo list.
        /// </summary>
        private void FilterTemplates()
        {
            // Rebuilds the visible list from the sorted templates. One "View" menu entry is added
            // for each distinct category among the matching templates.
            filteredTemplates.Clear();

            foreach (TemplateInfo templateInfo in TemplateInfos)
            {
                if (templateFilters.Matches(templateInfo))
                {
                    filteredTemplates.Add(templateInfo);

                    // Entries are told apart by Text only, so a category whose name equals the
                    // text of any existing action gets no entry of its own.
                    if (userActions.All(action => action.Text != templateInfo.Category))
                    {
                        // Created outside the lambda so each menu entry captures its own category.
                        TemplateCategoryFilterAction filterAction = new TemplateCategoryFilterAction(templateInfo.Category, this);

                        userActions.Insert(0, new GenericUserAction
                        {
                            Name = "View_" + templateInfo.Category,
                            Group = 1,
                            Text = templateInfo.Category,
                            IsAvailableMethod = () => true,
                            IsExecutableMethod = () => true,
                            ActionMethod = () => filterAction.ActionMethod(),
                            MenuPath = new[] { "View" }
                        });
                    }
                }
            }

            // Inserted last at index 0, so "All" sits ahead of every category entry. The "."
            // pattern matches any category with at least one character.
            userActions.Insert(0, new GenericUserAction
            {
                Name = "View_All",
                Group = 1,
                Text = "All",
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => true,
                ActionMethod = () => new TemplateCategoryFilterAction(".", this).ActionMethod(),
                MenuPath = new[] { "View" }
            });

            // Tells the view to rebuild its list from FilteredTemplateInfos.
            OnPropertyChanged(TemplatedChanged);
        }
        
        /// <summary>
        /// Checks all templates in the list.
        /// </summary>
        private void CheckTemplates()
        {
            Main.TerminalController controller = Controller;
            if (controller == null)
            {
                return;
            }

            foreach (TemplateInfo templateInfo in TemplateInfos)
            {
                try
                {
                    // Only the first object with the same name is looked at.
                    IMachineObjectData templateToBeChecked = controller.MachineServices.DataService.GetMachineObjectByName(templateInfo.MachineObjectReference.ObjectName).FirstOrDefault();
                    if (templateToBeChecked != null)
                    {
                        templateInfo.IsNameExisting = true;
                        var templateBasedMachineObject = templateToBeChecked.ToModelObject<ITemplateBasedMachineObject>();
                        if (templateBasedMachineObject != null)
                        {
                            templateInfo.IsEmbeddedResource = templateBasedMachineObject.IsEmbeddedResource.Value;
                        }
                    }

                    bool hasMachineObjectInTemplate = controller.MachineServices.DataService.HasMachineObject(templateInfo.MachineObjectReference);

                    // Checks whether another selected template has the same ObjectId.
                    // ChangeSelection runs this before marking the candidate selected, so the
                    // candidate does not match itself.
                    bool isTheSameGuidSelected = TemplateInfos.Any(template => template.IsSelected && !ReferenceEquals(template, templateInfo) && template.MachineObjectReference.ObjectId.Equals(templateInfo.MachineObjectReference.ObjectId));

                    // Each flag setter recomputes the template's error and warning messages.
                    templateInfo.IsGuidExisting = hasMachineObjectInTemplate || isTheSameGuidSelected;
                }
                catch (Base.Exceptions.PalException e)
                {
                    // A failure is logged per template, so the remaining templates are still
                    // checked.
                    logger.ErrorException("Error while checking for existing guid or name.", e);
                }
            }
        }

        /// <summary>
        /// Changes the selection for the template but before checking if the template has an error. If the template has an warning a dialog is shown to the user
        /// if continue and select the template.
        /// </summary>
        /// <param name="templateInfo">The template to be selected or deselected. Selection is inverted.</param>
        public void ChangeSelection(TemplateInfo templateInfo)
        {
            if (templateInfo == null)
            {
                throw new ArgumentNullException("templateInfo");
            }

            Main.TerminalController controller = Controller;

            if (controller == null)
            {
                return;
            }

            if (!templateInfo.IsSelected)
            {
                // Re-check first, because earlier selections may now give this template a GUID
                // clash.
                CheckTemplates();

                // An error always blocks selection. A warning (same GUID and name) asks the user,
                // and only an explicit No cancels.
                if (templateInfo.HasError)
                {
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, templateInfo.ErrorMessage);
                    return;
                }

                if (templateInfo.HasWarning && Equals(ScreenHelper.ShowConfirmationDialog(controller.TerminalShell, controller.DefaultDialogTitle, templateInfo.WarningMessage, false), Base.Messaging.MessageAction.No))
                {
                    return;
                }
                
                templateInfo.IsSelected = true;
                // Once something is selected, Import becomes the default action. Deselecting does
                // not switch it back.
                DefaultUserAction = ImportTemplatesUserAction;
            }
            else
            {
                // Deselecting needs no check.
                templateInfo.IsSelected = false;
            }
        }

        /// <summary>
        /// Imports all selected templates.
        /// </summary>
        private void ImportTemplates()
        {
            Main.TerminalController controller = Controller;
            if (controller == null)
            {
                return;
            }

            var dataService = controller.MachineServices.DataService;
            List<Base.MachineObjectReference> selectedTemplates = new List<Base.MachineObjectReference>();
            List<Base.MachineObjectReference> templatesForDelete = new List<Base.MachineObjectReference>();

            foreach (TemplateInfo templateInfo in TemplateInfos)
            {
                if (templateInfo.IsSelected)
                {
                    selectedTemplates.Add(templateInfo.MachineObjectReference);

                    if (templateInfo.IsGuidExisting || templateInfo.IsNameExisting)
                    {
                        templatesForDelete.Add(templateInfo.MachineObjectReference);
                    }

                    // When both GUID and name exist, the children are deleted before the parent
                    // object, and both happen before anything is registered.
                    if (templateInfo.DeleteBeforeImport)
                    {
                        foreach (Base.MachineObjectReference child in templateInfo.MachineObjectData.Children)
                        {
                            dataService.DeleteMachineObject(child);
                        }
                        dataService.DeleteMachineObject(templateInfo.MachineObjectReference);
                    }
                }
            }

            try
            {
                // Nothing is registered without a selection, but the completion dialog is still
                // shown, reporting 0.
                if (selectedTemplates.Count > 0)
                {
                    dataService.RegisterTemplates(selectedTemplates);
                }

                // Re-reading builds fresh TemplateInfo objects, so every selection is cleared
                // after an import.
                UpdateTemplateInfos();
                DefaultUserAction = ExitScreenUserAction;

                // The message receives the number of selected templates, e.g. 3 when three were
                // ticked.
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, Resources.TerminalResources.DialogTitle_ImportTemplates, Base.ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageImportCompleted, new object[] { selectedTemplates.Count }));
            }
            catch (Base.Exceptions.PalException e)
            {
                logger.ErrorException("Templates could not be registered.", e);
                // The exception text is shown to the operator as is.
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, e.Message);
            }
        }

        /// <summary>
        /// Called when the EXIT pushbutton is activated
        /// </summary>
        private void ExitScreen()
        {
            Main.TerminalController controller = Controller;
            if (controller == null)
            {
                return;
            }

            controller.ActivatePreviousScreen();
        }
        
        #endregion Methods
        #region ITemplateFilterModel implementation

        /// <summary>
        /// Gets the container for applied filters.
        /// </summary>
        public TemplateFilters TemplateFilters
        {
            get
            {
                return templateFilters;
            }
        }

        /// <summary>
        /// Appends a filter to the container.
        /// </summary>
        /// <param name="filter">The filter to append.</param>
        public void AppendFilter(ITemplateFilter filter)
        {
            // Filters accumulate until TemplateFilters.Clear is called. The list is not refreshed
            // until Filter runs.
            templateFilters.Append(filter);
        }

        /// <summary>
        /// Filter using the container filters.
        /// </summary>
        public void Filter()
        {
            FilterTemplates();
        }
        
        #endregion ITemplateFilterModel implementation
    }
}
