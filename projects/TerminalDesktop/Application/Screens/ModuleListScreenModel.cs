/*
 * Holds the machine objects of one category for a list screen, together with the user actions
 * offered there. Each time the screen is activated, Reload picks the descriptions whose Category
 * equals moduleDescriptionName. ReloadMachineObjects then gathers the objects the role may access,
 * sorted by name, and ReloadActions rebuilds the action list. Replacing ModuleList clears the
 * selection and raises ModuleListChanged, setting SelectedModule raises a screen change, and
 * ShowDetails opens the detail screen for the current selection.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

using NLog;

#endregion Using Directives

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Applikations Screen Model. In this screen an Operator is able to see all available modules for the defined category parameter.
    /// </summary>
    public class ModuleListScreenModel : ApplicationScreenModelBase
    {
        #region Felder (Private)

        private static readonly Logger logger = LogManager.GetLogger(typeof(ModuleListScreenModel).FullName);

        /// <summary>
        /// Property name raised when ModuleList is replaced; listeners must match this exact
        /// string.
        /// </summary>
        public const string ModuleListChanged = "ModulList";

        /// <summary>
        /// This list is owned here and only refilled in place by the ModuleList setter; callers get
        /// it back as IEnumerable.
        /// </summary>
        private readonly List<IMachineObjectData> moduleList = new List<IMachineObjectData>();
        /// <summary>
        /// This list is rebuilt by ReloadActions on every reload and returned as-is by UserActions.
        /// </summary>
        private readonly List<IUserAction> actions = new List<IUserAction>();

        private IMachineObjectData selectedModule;
        private readonly string selectedModuleCategory;
        private readonly string moduleDescriptionName;
        /// <summary>
        /// This value is passed as the last argument of every GetMachineObjects call in
        /// ReloadMachineObjects.
        /// </summary>
        private readonly bool recursive;

        /// <summary>
        /// The two-argument form chains to the full constructor with recursive set to false.
        /// </summary>
        public ModuleListScreenModel(string moduleDescriptionName, string moduleCategory) : this(moduleDescriptionName, moduleCategory, false)
        {
        }
        #endregion Felder (Private)

        #region Konstruktoren (Public)

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleListScreenModel"/> class.
        /// </summary>
        public ModuleListScreenModel(string moduleDescriptionName, string moduleCategory, bool recursive)
        {
            // Only the category is checked; a null moduleDescriptionName is accepted, and because
            // no Category.Equals(null) is true, the list and the creation actions then stay empty.
            if (moduleCategory == null)
            {
                throw new ArgumentNullException("moduleCategory");
            }

            this.recursive = recursive;
            this.selectedModuleCategory = moduleCategory;
            this.moduleDescriptionName = moduleDescriptionName;
        }

        #endregion Konstruktoren (Public)

        #region Eigenschaften (Public)

        public override string StatusText
        {
            // The resource text is formatted with the category passed to the constructor, using
            // invariant culture.
            get { return string.Format(CultureInfo.InvariantCulture, TerminalResources.StatusText_ModuleList, selectedModuleCategory); }
        }

        /// <summary>
        /// Gets the module list.
        /// </summary>
        /// <value>The module list.</value>
        public IEnumerable<IMachineObjectData> ModuleList
        {
            get { return this.moduleList; }

            protected set
            {
                // Assigning null is ignored: the old list, the selection and listeners stay
                // untouched.
                if (value != null)
                {
                    this.moduleList.Clear();
                    this.moduleList.AddRange(value);

                    // The field is cleared directly, so only ModuleListChanged is raised here and
                    // no screen change; the old selection may not be in the new list.
                    this.selectedModule = null;
                    this.OnPropertyChanged(ModuleListChanged);
                }
            }
        }

        public IMachineObjectData SelectedModule
        {
            get { return this.selectedModule; }
            // Every assignment raises ScreenChanged, even when the value is the same.
            set { this.selectedModule = value; this.OnScreenChanged(EventArgs.Empty); }
        }

        public override IEnumerable<IUserAction> UserActions
        {
            get { return this.actions; }
        }
        #endregion Eigenschaften (Public)

        #region Methoden (Public)

        public void ShowDetails()
        {
            var controller = Controller;
            // Nothing happens without a controller or without a selected module.
            if (controller != null && selectedModule != null)
            {
                controller.ExecuteUserAction(new ActivateModuleScreenUserAction(controller, new string[0], this.SelectedModule));
            }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloading on each activation, not only on first showing, refreshes the list whenever the
        /// screen comes back to the front.
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            this.Reload();
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
        }

        #endregion Methoden (Public)

        #region Methoden (Internal)

        internal void Reload()
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            try
            {
                // The Where is deferred: the description list is fetched once here, but the filter
                // runs again in each helper that enumerates it, so the helpers catch failures
                // themselves.
                var descriptionsOfCategory = controller.MachineServices.DataService.GetMachineObjectDescriptions().Where(x => x.Category.Equals(moduleDescriptionName));
                ReloadMachineObjects(descriptionsOfCategory);
                ReloadActions(descriptionsOfCategory);
            }
            catch (PalOperationFailedException e)
            {
                logger.Error(CultureInfo.InvariantCulture, "Operation failed: " + e.Message);
                ScreenHelper.ShowFatalError(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageResourceAccessFailed));
            }
        }

        private void ReloadMachineObjects(IEnumerable<IMachineObjectDescriptionData> descriptionsOfCategory)
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            try
            {
                // Role filter by flag bits: a description whose AccessLevel has only the Service
                // bit is dropped for a role holding only Administrator, since the AND is 0.
                var relevantDescriptions = descriptionsOfCategory.Where(x => ((x.AccessLevel & controller.UserRole) > 0));
                var modulesOfCategory = new List<IMachineObjectData>();
                foreach (var description in relevantDescriptions)
                {
                    // One query per accessible description; the results of all queries are merged
                    // before sorting.
                    modulesOfCategory.AddRange(controller.MachineServices.DataService.GetMachineObjects(description.GetReference(), ParameterFragment.None, recursive));
                }

                modulesOfCategory = modulesOfCategory.OrderBy(x => x.Name).ToList();

                // Assigning through the property, not the field, clears the selection and raises
                // ModuleListChanged.
                this.ModuleList = modulesOfCategory;
            }
            catch (PalOperationFailedException e)
            {
                logger.Error(CultureInfo.InvariantCulture, "Operation failed: " + e.Message);
                ScreenHelper.ShowFatalError(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageResourceAccessFailed));
            }
            catch (PalResourceNotAvailableException ex)
            {
                logger.Error(CultureInfo.InvariantCulture, "Can not access machine resoures: " + ex.Message);
                ScreenHelper.ShowFatalError(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageResourceAccessFailed));
            }
        }

        private void ReloadActions(IEnumerable<IMachineObjectDescriptionData> descriptionsOfCategory)
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            // Actions are cleared first, so after a failure the list holds only the actions added
            // below.
            this.actions.Clear();
            List<IMachineObjectDescriptionData> instantiableMachineObjectDescriptions;
            try
            {
                // A description counts as instantiable when it has ICreatable but neither
                // IPalBusObject nor IPlugInObject; results are sorted by Name.
                instantiableMachineObjectDescriptions = descriptionsOfCategory.Where(x => x.HasCapability("ICreatable")
                && !x.HasCapability("IPalBusObject")
                && !x.HasCapability("IPlugInObject"))
                .OrderBy(x => x.Name)
                .ToList();
            }
            catch (PalOperationFailedException e)
            {
                logger.Error(CultureInfo.InvariantCulture, "Can not access machine resoures: " + e.Message);
                // On failure, no description counts as instantiable, so the conditional creation
                // actions are left out but the fixed actions below are still added.
                instantiableMachineObjectDescriptions = new List<IMachineObjectDescriptionData>();
            }

            // The tray system wizard is offered only when one of the instantiable descriptions is
            // named "TrayHolderRectangleDescription"; its lambdas check the role and
            // CanChangeConfiguration each time they are called, not now.
            if (instantiableMachineObjectDescriptions.Find(p => p.DescriptionName.Equals("TrayHolderRectangleDescription")) != null)
            {
                this.actions.Add(new GenericActivateScreenUserAction(controller, typeof(TraysystemWizardScreenView), typeof(TraysystemWizardScreenModel))
                {
                    Name = "CreateTraySystemWizard",
                    Text = TerminalResources.MenuItem_SetupTraysystem,
                    IsAvailableMethod = () => ((controller.UserRole & (AccessLevels.Service | AccessLevels.Administrator)) > 0),
                    IsExecutableMethod = () => CanChangeConfiguration()
                });
            }
            // One instantiable type gives a direct add action for it, two or more give a screen
            // listing the types, and zero gives neither.
            if (instantiableMachineObjectDescriptions.Count == 1)
            {
                this.actions.Add(
                    new AddModuleUserAction(this, new string[0], instantiableMachineObjectDescriptions[0]));
            }
            else if (instantiableMachineObjectDescriptions.Count > 1)
            {
                this.actions.Add(
                    new ActivateModuleTypeListScreenUserAction(this, moduleDescriptionName, new string[0]));
            }

            // These six actions are appended on every reload, in this order, after the conditional
            // ones.
            this.actions.Add(new RenameModuleUserAction(this, new string[0], true));
            this.actions.Add(new CopyModuleUserAction(this, new string[0]));
            this.actions.Add(new ExportTemplateUserAction(this, new string[0]));
            this.actions.Add(new ExportAllTemplatesUserAction(this));
            this.actions.Add(new DeleteModuleUserAction(this, new string[0]));
            this.actions.Add(new RemoveModuleConfigurationUserAction(this, new string[0]));
        }

        #endregion Methoden (Internal)
    }
}
