using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using System;
using System.Globalization;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// The screen model representing the screen on which the list of module types is displayed.
	/// </summary>
	public class ModuleTypeListScreenModel : ApplicationScreenModelBase
	{
		#region constructor

		/// <summary>
		/// Create a new instance of module type list screen model. This constructor creates a screen that show the
		/// list of module types being of a certain category.
		/// </summary>
		/// <param name="selectedModuleCategory">The selected category.</param>
	    public ModuleTypeListScreenModel(string selectedModuleCategory)
		{
			// Only null is rejected. An empty category just matches types whose category is empty.
			if (selectedModuleCategory == null)
			{
				throw new ArgumentNullException("selectedModuleCategory"); 
			}
			this.selectedModuleCategory = selectedModuleCategory; 
		}

		#endregion
	
		#region public members

		/// <summary>
		/// The title being displayed on the screen.
		/// </summary>
		public override string StatusText
		{
			get { return TerminalResources.StatusText_ModulTypeList; }
		}

		/// <summary>
		/// A list of module type description objects.
		/// </summary>
		public IEnumerable<IMachineObjectDescriptionData> ModuleTypeList
		{
			get { return moduleTypeList; }
			protected set
			{
				// Null keeps the previous list and raises no notification.
				if (value != null)
				{
				    // The query is copied once here, so later reads do not query the data service
				    // again.
				    moduleTypeList.Clear();
					moduleTypeList.AddRange(value);
					OnPropertyChanged(ModuleTypeListChanged);
				}
			}
		}

		/// <summary>
		/// Get or set the selected module type. 
		/// </summary>
		public IMachineObjectDescriptionData SelectedModuleType
		{
			get { return selectedModuleType; }
			set { selectedModuleType = value; }
		}

		/// <summary>
		/// Use the selected module type and create it.
		/// </summary>
		public void CreateModule()
		{
		    TerminalController controller = Controller; 
		    if (controller == null) return ; 

			// Nothing happens until a module type has been selected.
			if (selectedModuleType != null)
			{
				Controller.ExecuteUserAction(new AddModuleUserAction(this, new string[0], selectedModuleType));
			}
		}

		#endregion

		#region protected members

		/// <summary>
		/// Access the module type list from a machine. Show a fatal error message in case of an exception. 
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		protected override void HandleScreenShown(object sender, EventArgs e)
		{
		    TerminalController controller = Controller; 
		    if (controller == null) return ; 

            try
			{
				// The query is lazy; the setter enumerates it inside this try, so failures during
				// enumeration are caught too. A type is listed if its access bits share any bit
				// with the user role. Example: access 6 with role 2 gives 2, so it is shown; with
				// role 1 it gives 0, so it is hidden. Categories compare ordinally and
				// case-sensitively.
				ModuleTypeList = controller.MachineServices.DataService
						                 .GetMachineObjectDescriptionsByCapability("ICreatable")
						                 .Where(x => (x.AccessLevel & Controller.UserRole) > 0 && x.Category == selectedModuleCategory)
						                 .OrderBy(x => x.Name);
			}
			catch (PalOperationFailedException e1)
			{
				// Only the exception message is logged, not the stack trace.
				logger.Error(CultureInfo.InvariantCulture, "Can not access machine resoures: " + e1.Message);
				ScreenHelper.ShowFatalError(
					Controller.TerminalShell,
					controller.DefaultDialogTitle,
					MessagesKeys.MessageResourceAccessFailed.FormatMessage());
			}
		}

		/// <summary>
		/// Handle the screen activation.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		protected override void HandleScreenActivated(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Handle the screen deactivation. 
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		protected override void HandleScreenDeactivated(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Handle the screen creation.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		protected override void HandleScreenCreated(object sender, EventArgs e)
		{
		}

		#endregion

		#region private members

		private static readonly Logger logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());

	    private IMachineObjectDescriptionData selectedModuleType;

	    /// <summary>
	    /// The view compares changed property names against this value.
	    /// </summary>
	    public const string ModuleTypeListChanged = "ModuleTypeList";

	    private readonly string selectedModuleCategory;

	    private readonly List<IMachineObjectDescriptionData> moduleTypeList = new  List<IMachineObjectDescriptionData>();

		#endregion
	}
}
