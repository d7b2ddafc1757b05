/*
 * Builds the list of module categories the current user role may see, with a count of machine
 * objects for each, and starts the module list screen for the chosen category. Reload runs when
 * the screen is shown and refills three collections keyed by display category name: the counts,
 * the ordered list and the mapping to the internal category. It then raises
 * ModuleCategoryListChanged, so a view reads ModuleCategoryList and calls
 * GetNumberOfMachineObjectsForCategory for each entry. A view stores the picked name in
 * SelectedModuleCategory and calls ShowModulesByCategory, which passes both the internal and the
 * display name on.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    using global::Telbezo.Palplus.Base;
    using global::Telbezo.Palplus.Base.Exceptions;
    using global::Telbezo.Palplus.Base.ParameterFramework;
    using global::Telbezo.Palplus.LocalTerminal.Application.UserActions;
    using global::Telbezo.Palplus.LocalTerminal.UIFramework;
    using global::Telbezo.Palplus.PalPlusApi;
    using global::Telbezo.Palplus.Resources;

    /// <summary>
    /// Applikations Screen Model. In this screen an Operator is able to see all available module categories.
    /// </summary>
    public class ModuleCategoryListScreenModel : ApplicationScreenModelBase
    {
        #region Felder (Private)

        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ModuleCategoryListScreenModel).FullName);

        /// <summary>
        /// ModuleCategoryListScreenView compares incoming property names against the literal
        /// "ModuleCategoryList", so this value and that literal must stay equal.
        /// </summary>
        public const string ModuleCategoryListChanged = "ModuleCategoryList";

        private string selectedModuleCategory;
        /// <summary>
        /// Display names in the order shown: categories with objects first, then empty ones.
        /// </summary>
        private readonly List<string> moduleCategoryList = new List<string>();
        /// <summary>
        /// Display category name to number of machine objects counted in it; a key exists only for
        /// categories visible to the role.
        /// </summary>
        private readonly Dictionary<string, int> moduleCategoryCollection = new Dictionary<string, int>();
        /// <summary>
        /// Display category name to the internal Category string, which ShowModulesByCategory hands
        /// to the next screen.
        /// </summary>
        private readonly Dictionary<string, string> moduleCategoryTranslator = new Dictionary<string, string>();

        #endregion Felder (Private)

        #region Konstruktoren (Public)

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleCategoryListScreenModel"/> class.
        /// </summary>
        public ModuleCategoryListScreenModel()
        {
        }

        #endregion Konstruktoren (Public)

        #region Eigenschaften (Public)

        public override string StatusText
        {
            get { return TerminalResources.StatusText_ModuleCategoryList; }
        }

        /// <summary>
        /// Gets the module category list.
        /// </summary>
        /// <value>The module category list.</value>
        public IEnumerable<string> ModuleCategoryList
        {
            get { return this.moduleCategoryList; }
        }

        #endregion Eigenschaften (Public)

        #region Methoden (Public)

        private void Reload()
        {
            var controller = Controller;
         
            // Without a controller nothing is cleared and no change is raised, so the previous
            // list stays on screen.
            if (controller == null)
            {
                return;
            }

            // All three collections are cleared together so that they keep the same set of keys
            // after each reload.
            this.moduleCategoryCollection.Clear();
            this.moduleCategoryList.Clear();
            this.moduleCategoryTranslator.Clear();

            try
            {
                foreach (var moduleDescription in Controller.MachineServices.DataService.GetMachineObjectDescriptions())
                {
                    // A category is added only when the description's AccessLevel shares at least
                    // one flag bit with the role and its internal category isn't "Unknown"; for
                    // each display name, the first matching description sets the translation.
                    if (!this.moduleCategoryCollection.ContainsKey(moduleDescription.GetDisplayCategoryName()) && ((moduleDescription.AccessLevel & controller.UserRole) > 0 && !moduleDescription.Category.Equals("Unknown")))
                    {
                        if(!this.moduleCategoryCollection.ContainsKey(moduleDescription.GetDisplayCategoryName()))
                        {
                            this.moduleCategoryCollection.Add(moduleDescription.GetDisplayCategoryName(), 0);
                            this.moduleCategoryTranslator.Add(moduleDescription.GetDisplayCategoryName(), moduleDescription.Category);
                        }
                    }
                }

                // Tool objects are counted under this translated name, not under their own display
                // category name.
                var toolCategoryName = ModelTranslations.ResolveText(
                        CoreMachineObjectResources.ResourceManager,
                        "MOCategories",
                        "Tools",
                        null);
                // Tools are counted from this query only (second argument true); the loop below
                // skips them. A tool adds to the count only if the translated name was already
                // added as a key above.
                foreach (var machineObject in Controller.MachineServices.DataService.GetMachineObjects(ParameterFragment.None, true))
                {
                    if (machineObject.MachineObjectDescription.Category.Equals("Tools"))
                    {
                        var categoryCount = 0;
                        if (this.moduleCategoryCollection.TryGetValue(toolCategoryName, out categoryCount))
                        {
                            this.moduleCategoryCollection[toolCategoryName] = ++categoryCount;
                        }
                    }
                }

                // Non-tool objects are counted from the query with the second argument false;
                // objects whose category has no key, for example one hidden by role, are skipped.
                foreach (var machineObject in controller.MachineServices.DataService.GetMachineObjects(ParameterFragment.None, false))
                {
                    if (!machineObject.MachineObjectDescription.Category.Equals("Tools"))
                    {
                        var categoryCount = 0;
                        var categoryName = machineObject.MachineObjectDescription.GetDisplayCategoryName();
                        if (this.moduleCategoryCollection.TryGetValue(categoryName, out categoryCount))
                        {
                            this.moduleCategoryCollection[categoryName] = ++categoryCount;
                        }
                    }
                }

                // Example: counts {Grippers: 2, Axes: 0, Sensors: 1} give used [Grippers, Sensors]
                // and empty [Axes].
                var emptyCategories = new List<string>();
                var usedCategoris = new List<string>();

                foreach (var dictEntry in this.moduleCategoryCollection)
                {
                    if (dictEntry.Value == 0)
                    {
                        emptyCategories.Add(dictEntry.Key);
                    }
                    else
                    {
                        usedCategoris.Add(dictEntry.Key);
                    }
                }

                // Used categories are sorted alphabetically, and empty ones follow, sorted the
                // same way, only for Service or Administrator roles, so in the example other roles
                // see Grippers and Sensors only.
                this.moduleCategoryList.AddRange(usedCategoris.OrderBy(category => category));
                // Add Empty categories because User-role is at least installer
                if ((controller.UserRole & (AccessLevels.Service | AccessLevels.Administrator)) > 0)
                {
                    this.moduleCategoryList.AddRange(emptyCategories.OrderBy(category => category));
                }
            }
            catch (PalOperationFailedException e)
            {
                // The failure is logged and shown as a fatal error; whatever was filled before the
                // exception stays in the collections.
                logger.Error(CultureInfo.InvariantCulture, "Can not access machine resoures: " + e.Message);
                ScreenHelper.ShowFatalError(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageResourceAccessFailed));
            }

            // This is raised after success and after a caught failure alike, so the view always
            // rebuilds from the current collections.
            this.OnPropertyChanged(ModuleCategoryListChanged);
        }

        public string SelectedModuleCategory
        {
            get { return this.selectedModuleCategory; }
            // The value isn't checked here; the category list view only stores names it took from
            // ModuleCategoryList.
            set { this.selectedModuleCategory = value; }
        }

        public void ShowModulesByCategory()
        {
            // With no selection this does nothing.
            if (this.selectedModuleCategory != null)
            {
                // The dictionary indexer throws KeyNotFoundException unless the selected name is a
                // key from the last Reload.
                Controller.ExecuteUserAction(new ActivateModuleListScreenUserAction(
                    Controller,
                    moduleCategoryTranslator[this.selectedModuleCategory],
                    this.selectedModuleCategory,
                    new string[0]));
            }
        }

        public int GetNumberOfMachineObjectsForCategory(string category)
        {
            var count = 0;
            // TryGetValue leaves count at 0 when the category is unknown, so unknown names report
            // zero; a null name makes the dictionary throw ArgumentNullException.
            this.moduleCategoryCollection.TryGetValue(category, out count);
            return count;
        }

        /// <summary>
        /// The categories are reloaded each time the screen is shown; activation and deactivation
        /// do nothing.
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            this.Reload();
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
        }

        #endregion Methoden (Public)
    }
}
