/*
 * Keeps one ToolSystemEntry per tool controller or park slot and turns their state packets into
 * tool-handling events. Init fills the map from the controllers of left and right robot arms and
 * from park-slot objects. Process writes the packet value, lets the entry track its current and
 * previous tool, and returns a present, removed or state-changed event, or null. The mediator
 * calls GetEntry and Process under a lock on this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using NLog;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// ToolSystemManager
	/// </summary>
	internal class ToolSystemManager
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(ToolSystemManager).FullName);
		private readonly IMachineDataService _dataService;

		/// <summary>
		/// Keyed by the controller or slot object id, the same id that packets carry; adding the
		/// same id again replaces the entry.
		/// </summary>
		readonly Dictionary<Guid, ToolSystemEntry> _toolParentEntries = new Dictionary<Guid, ToolSystemEntry>();

		public ToolSystemManager(IMachineDataService dataService)
		{
			_dataService = dataService;
		}

		private void AddToolEntry(MachineObjectReference controler)
		{
			IMachineObjectData mobjParent = _dataService.GetMachineObject(controler.ObjectId, ParameterFragment.CheckState) as IMachineObjectData;
			AddToolEntry(mobjParent);
		}

		private void AddToolEntry(IMachineObjectData contObj)
		{
			var entry = _toolParentEntries[contObj.ObjectId] = new ToolSystemEntry(_dataService, contObj);

			// Only the first child counts as the mounted tool. Storing it lets a later present
			// packet for the same tool be recognised as a repeat.
			var toolObjctRef = contObj.Children.FirstOrDefault();
			if (toolObjctRef != null)
			{
				var childObj = _dataService.GetMachineObject(toolObjctRef.ObjectId, ParameterFragment.CheckState) as IMachineObjectData; ;
				entry.CurrentTool = childObj;
			}
		}

		/// <summary>
		/// Return the Entry or null if not present
		/// </summary>
		/// <param name="objecGuid"></param>
		/// <returns></returns>
		internal ToolSystemEntry GetEntry(Guid objecGuid)
		{
			ToolSystemEntry toolEntry;
			// A missing id leaves the result null, which the mediator reads as "not a tool
			// controller or slot".
			_toolParentEntries.TryGetValue(objecGuid, out toolEntry);
			return toolEntry;
		}



		internal void Init()
		{
			#region Controller

			#region Arms
			var arms = this._dataService.GetMachineObjects(MachineObjectReference.FromCapability(ParametersNames.IRobotArm), ParameterFragment.CheckState, true);
			foreach (IMachineObjectData arm in arms)
			{
				// Only arm names containing LEFT or RIGHT, in any case, qualify; "Left Arm"
				// qualifies, "Arm 1" does not.
				var armUpper = arm.Name.ToUpper();
				if (armUpper.Contains("LEFT") || armUpper.Contains("RIGHT"))
				{
					#region Get the right controller

					// Preference order is an RSI tool control, then a tool control, then an
					// adapter control, taking the first child of the preferred kind.
					MachineObjectReference controller =
						arm.Children.FirstOrDefault(f => f.DescriptionName.Contains(ParametersNames.ToolControlRsi)) ??
						arm.Children.FirstOrDefault(f => f.DescriptionName.Contains(ParametersNames.ToolControl)) ??
						arm.Children.FirstOrDefault(f => f.DescriptionName.Contains(ParametersNames.AdapterControl));

					#endregion

					if (controller != null)
					{
						AddToolEntry(controller);
					}
				}
			}
			#endregion

			#region Slots
			foreach (IMachineObjectData objSlot in _dataService.GetMachineObjects(MachineObjectReference.FromCapability(ParametersNames.IParkSlot), ParameterFragment.CheckState, true))
			{
				if (objSlot != null)
				{
					AddToolEntry(objSlot);
				}
			}

			#endregion

			#endregion
		}

		internal DataLogToolHandlingMachineObjectEventArgs Process(ToolSystemEntry toolEntry, DataLoggingPacket packet)
		{
			DataLogToolHandlingMachineObjectEventArgs eventArgs;
			// Passing the entry's ToolHandling means that integer state values other than
			// ToolMountingState arrive here as bools.
			var value = DataLogsProcessorToEventsMediator.UpdateAndGetValue(toolEntry.ControllerOrSlot, packet, toolEntry.ToolHandling);
			if (value == null)
				return null;
			// The only non-bool value accepted is an integer ToolMountingState, which is returned
			// at once without updating the tool tracking; a mounting state of 3 yields a
			// StateChanged event with value 3 and the current tool as its child.
			if ((value is bool) == false)
			{
				if (packet.ParameterName == ParametersNames.ToolMountingState && packet.DataType == DataLoggingType.Integer && value is int)
				{
					var intValue = (int)value;
					// Handle this in the caller
					var ae = new DataLogToolHandlingMachineObjectEventArgs(MachineObjectChangedType.StateChanged, toolEntry.ControllerOrSlot.GetReference(), packet.Topic, packet.ParameterName)
					{
						ParameterValue = intValue,
						ToolHandling = ToolHandlingTypes.ToolMountingState
					};
					if (toolEntry.CurrentTool != null)
					{
						ae.ChildReference = toolEntry.CurrentTool.GetReference();
					}
					return ae;

				}
				logger.Warn("Process value is not ToolPresent or ToolMountingState! Tool:" + toolEntry.Name + " Current:" + toolEntry.ControllerOrSlot +
						" Package:" + packet.ToString());
				return null;
			}
			var toolPresent = (bool)value;

			#region Status
			try
			{
				// Update returns false for a repeated present or absent report and throws when the
				// controller's children contradict the packet; both cases yield no event.
				if (!toolEntry.Update(toolPresent))
					return null;
			}
			catch (Exception ex)
			{
				logger.DebugException("HandleSubscriptionDataUpdate: toolEntry.Update " + ex.Message +
												   " Param:" + packet.ParameterName + " ="
												   + packet.Data, ex);
				return null;
			}
			#endregion

			#region Event

			IMachineObjectData tool = null;
			if (toolPresent)
			{
				//special case for rsi 
				bool hasToolMountingState = toolEntry.ControllerOrSlot.Parameters.Any(x => x.Name == ParametersNames.ToolMountingState);
				bool toolControlRsi = toolEntry.ControllerOrSlot.DescriptionName == "ToolControlRsiDescription";
				
				// only if no toolMountingState then it is distribute as event in parallel
				if(hasToolMountingState && toolEntry.ToolHandling == ToolHandlingTypes.Controller && !toolControlRsi )
				{
					return null;
				}
				tool = toolEntry.CurrentTool;
				eventArgs = new DataLogToolHandlingMachineObjectEventArgs(MachineObjectChangedType.StateChanged,
										toolEntry.ControllerOrSlot.GetReference(), packet.Topic, packet.ParameterName)
				{
					ParameterValue = value,
					ToolHandling = toolEntry.ToolHandling
				};

			}
			else
			{
				MachineObjectChangedType changedType = MachineObjectChangedType.StateChanged;
				// Update has just moved the departed tool into PreviousTool.
				tool = toolEntry.PreviousTool;
				if (tool != null)
				{
					// Test if try to remove a tool while it is still installed (only if tool is not null)
					var controllerType = toolEntry.ToolHandling == ToolHandlingTypes.ParkSlot ? ToolHandlingTypes.Controller : ToolHandlingTypes.ParkSlot;
					bool toolStillAttached = (from x in _toolParentEntries.Values.Where(e => e.ToolHandling == controllerType)
											  where x.CurrentTool != null && Object.Equals(x.CurrentTool.ObjectId, tool.ObjectId)
											  select x).Any();
					if (!toolStillAttached)
					{
						changedType = MachineObjectChangedType.Removed;
					}

				}


				eventArgs = new DataLogToolHandlingMachineObjectEventArgs(changedType,
										toolEntry.ControllerOrSlot.GetReference(), packet.Topic, packet.ParameterName)
				{
					ParameterValue = value,
					ToolHandling = toolEntry.ToolHandling
				};
			}
			// The child reference is the present tool or the departed one, and is left unset when
			// neither exists.
			if (tool != null)
			{
				eventArgs.ChildReference = tool.GetReference();
			}
			return eventArgs;
	
			#endregion
		}
	}
}
