using EventArgs = System.EventArgs;
using System.Linq;
using System.Collections.Generic;

using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Types;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// This screen is used to replace unavailable tools manually by different ones.
	/// </summary>
	public class ReplaceUnavailToolsScreenModel : ApplicationScreenModelBase
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(ReplaceUnavailToolsScreenModel).FullName);

		/// <summary>
		/// ROB.InfoText reloaded
		/// </summary>
		internal const string InfoTextChanged = "InfoText";

		/// <summary>
		/// ROB.Help Text has been reloaded
		/// </summary>
		internal const string HelpTextChanged = "HelpText";

		/// <summary>
		/// The tool collection has been reloaded
		/// </summary>
		internal const string UnavailToolsChanged = "UnavailTools";

		/// <summary>
		/// The user has cancelled module replacement
		/// </summary>
		internal const string EditCancelled = "Cancelled";

		/// <summary>
		/// Gets the user action of the DefaultUserAction
		/// </summary>
		public override IUserAction DefaultUserAction
		{
			get
			{
				// Each read returns a new action object. Save is offered only to Service or
				// Maintenance roles and runs only while the machine is idle or waiting.
				return new GenericUserAction
				{
					Name = "Save",
					Text = TerminalResources.MenuItem_Save,
					ActionMethod = () =>
					{
						// Changes are saved before finishing, because finishing may reboot or
						// leave for the home screen. Finishing runs even when saving could not
						// obtain maintenance mode.
						SaveChanges();
						FinishReplaceUnavailTools();
					},
					IsAvailableMethod = () => HasPermission(),
					IsExecutableMethod = () => IsMachineIdleOrWaiting()
				};
			}

		}

		/// <summary>
		/// Gets the screen's title
		/// </summary> 
		public override string StatusText => TerminalResources.Title_ReplaceUnavailTools;

		/// <summary>
		/// InfoText describing the steps to take on this screen.
		/// </summary>
		internal string InfoText => TerminalResources.InfoText_ReplaceUnavailTools;

		/// <summary>
		/// Gets a dictionary that contains the unavailable tools.
		/// </summary>
		internal IDictionary<string, Tuple<MachineObjectReference, MachineObjectReference>> UnavailableTools
		{
			get
			{
				return this.unavailableTools;
			}
		}

		/// <summary>
		/// dictionary containing tools that have been flagged unavailable.
		/// <remarks>
		/// The Key of the dictionary is the name of the tool object.
		/// The first item of the tuple is the reference to the bad object.
		/// The second is the reference to the object that will replace the bad one.
		/// </remarks>
		/// </summary>
		private readonly IDictionary<string, Tuple<MachineObjectReference, MachineObjectReference>> unavailableTools = new Dictionary<string, Tuple<MachineObjectReference, MachineObjectReference>>();

		protected override void HandleScreenCreated(object sender, EventArgs e)
		{
			TerminalController controller = Controller;

			if (controller != null)
			{
				try
				{
					// Every tool starts with no replacement. A PalException keeps the tools added
					// so far, and the screen still opens.
					var tools = controller.MachineServices.MaintenanceService.GetUnavailTools();
					foreach (var currentTool in tools)
					{
						// Keys are object names, so two tools with the same name make Add throw.
						unavailableTools.Add(currentTool.ObjectName,
							new Tuple<MachineObjectReference, MachineObjectReference>(currentTool, null));
					}
				}
				catch (PalException)
				{  
				}
			}

			// Raised whether or not loading succeeded, so the view always refreshes its text and
			// list.
			OnPropertyChanged(InfoTextChanged);
			OnPropertyChanged(UnavailToolsChanged);
		}


		protected override void HandleScreenActivated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Called when screen is shown
		/// </summary>
		/// <param name="sender"> event sender</param>
		/// <param name="e">event data</param>
		protected override void HandleScreenShown(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Creates a collection of module references that are to the same machine object
		/// </summary>
		/// <param name="unavailableTool">Module to get all machine objects of same type from</param>
		/// <returns>references to all machine objects of the same type</returns>
		internal IEnumerable<MachineObjectReference> GetMatchingMachineObjects(MachineObjectReference unavailableTool)
		{
			if (Controller != null)
			{
				// Objects are matched by description name; without a controller or a known
				// description the result is empty.
				IMachineObjectDescriptionData machObjDescription = MachineServices.DataService.GetMachineObjectDescription(unavailableTool.DescriptionName);

				if (machObjDescription != null)
				{
					IEnumerable<IMachineObjectData> allMachineObjects = MachineServices.DataService.GetMachineObjects(machObjDescription.GetReference(), ParameterFragment.ConfiguredValues, true);

					int index = 0;
					MachineObjectReference[] matchingMachObjRefs = new MachineObjectReference[allMachineObjects.Count()];

					foreach (IMachineObjectData machineObjectData in allMachineObjects)
					{
						if (machineObjectData != null)
						{
							matchingMachObjRefs[index] = machineObjectData.GetReference();
							++index;
						}
					}

					return matchingMachObjRefs;
				}
			}

			return new MachineObjectReference[] { };
		}

		/// <summary>
		/// Replaces the unavailable tool the new one.
		/// </summary>
		/// <param name="unavailableTool">The unavailable tool.</param>
		/// <param name="availableTool">The available tool that will replace the unavailable one.</param>
		internal void ReplaceUnavailTool(MachineObjectReference unavailableTool, MachineObjectReference availableTool)
		{
			// unavailableTool must be among the tools loaded at screen creation; otherwise
			// FirstOrDefault yields a null key and the indexer throws.
			KeyValuePair<string, Tuple<MachineObjectReference, MachineObjectReference>> originalEntry = unavailableTools.FirstOrDefault(entry => entry.Value.Item1.Equals(unavailableTool));
			// Choosing again overwrites the earlier replacement; the original bad reference stays
			// in Item1.
			unavailableTools[originalEntry.Key] = new Tuple<MachineObjectReference, MachineObjectReference>(unavailableTool, availableTool);
		}

		/// <summary>
		/// Called when screen is closed.
		/// </summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event data</param>
		protected override void HandleScreenDeactivated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Back button pressed
		/// </summary>
		public override void HandleBackButtonPressed()
		{
			// Cancelling saves nothing but still runs the same finish step as Save, including a
			// reboot when one is needed.
			OnPropertyChanged(EditCancelled);
			FinishReplaceUnavailTools();
		}

		/// <summary>
		/// Home button pressed
		/// </summary>
		public override void HandleHomeButtonPressed()
		{
			OnPropertyChanged(EditCancelled);
			FinishReplaceUnavailTools();
		}

		/// <summary>
		/// Verify if the user has sufficient permission to execute the user actions or perform operating operation.
		/// </summary>
		/// <returns>true, if permission granted</returns>
		private bool HasPermission()
		{
			TerminalController controller = Controller;
			// Either role bit is enough; a missing controller denies permission.
			return controller != null && (controller.UserRole & (AccessLevels.Service | AccessLevels.Maintenance)) > 0;
		}

		/// <summary>
		/// Saves changes made on this screen.
		/// Replacement = removing the old tool and creating a new one with the same name, but different coordinates
		/// </summary>
		private void SaveChanges()
		{
			TerminalController controller = Controller;

			if (controller != null)
			{
				// Without maintenance mode nothing is purged or saved, and the busy message is
				// shown instead.
				if (controller.TryAcquireMaintenanceMode())
				{
					try
					{
						foreach (KeyValuePair<string, Tuple<MachineObjectReference, MachineObjectReference>> entry in UnavailableTools)
						{
							// Tools without a chosen replacement are left as they are.
							if (entry.Value.Item2 != null)
							{
								MachineObjectReference badTool = entry.Value.Item1;
								MachineObjectReference replacementTool = entry.Value.Item2;

								// Remove the bad tool
								MachineServices.MaintenanceService.PurgeMachineObject(badTool);

								// Create tool with coordinates of the removed tool
								IMachineObjectData replacementToolData = MachineServices.DataService.GetMachineObject(replacementTool).CreateUpdateObject(badTool.ObjectName);
								// The bad tool is purged first, and then the replacement's data is
								// saved under the bad tool's name, so the new object takes over that
								// name.
								MachineServices.DataService.SaveMachineObject(replacementToolData);
							}
						}
					}
					finally
					{
						// Maintenance mode is ended only on the path where it was acquired here, also
						// when purging or saving throws.
						EndMaintenanceMode();
					}
				}
				else
				{
					logger.Info("Couldn't gain access to Maintenance Mode to persist module replacement.");
					ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_SaveReplacement, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
				}
			}
		}

		/// <summary>
		/// Finishes the tool (Re)Place sequence and restart or shuts down the system if necessary.
		/// </summary>
		private void FinishReplaceUnavailTools()
		{
			TerminalController controller = Controller;

			if (controller != null)
			{
				if (controller.IsRestartNeeded)
				{
					ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_ServiceIssues, ModelTranslations.FormatMessage(MessagesKeys.MessageRestartRobot));

					// A reboot needs maintenance mode; if it cannot be acquired, the screen
					// returns home without rebooting.
					if (controller.TryAcquireMaintenanceMode())
					{
						controller.RebootSystem();
						// Returning skips EndMaintenanceMode, so maintenance mode stays held
						// through the reboot.
						return;
					}
				}

				this.EndMaintenanceMode();
				controller.ActivateHomeScreen();
			}
		}
	}
}
