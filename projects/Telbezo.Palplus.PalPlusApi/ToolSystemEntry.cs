using System;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using NLog;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// This class tracks the state of the Controller
	/// </summary>
	internal class ToolSystemEntry
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(ToolSystemEntry).FullName);
		
		private readonly IMachineDataService _dataService;

		/// <summary>
		/// Both arguments are required; the tool handling type is fixed here and never changes for
		/// the life of the entry.
		/// </summary>
		public ToolSystemEntry(IMachineDataService dataService, IMachineObjectData controllerOrSlot)
		{
			if (dataService == null)
				throw new ArgumentNullException("dataService");
			if (controllerOrSlot == null)
				throw new ArgumentNullException("controllerOrSlot");
			_dataService = dataService;

			ControllerOrSlot = controllerOrSlot;
			// An object with the park slot capability is tracked as a slot, anything else as a
			// controller.
			ToolHandling = ControllerOrSlot.MachineObjectDescription.HasCapability(ParametersNames.IParkSlot) ? ToolHandlingTypes.ParkSlot : ToolHandlingTypes.Controller;
		}

		public ToolHandlingTypes ToolHandling { get; private set; }

		/// <summary>
		/// Replaces the cached tool snapshots with fresh ones; a snapshot is kept when the data
		/// service returns null for it.
		/// </summary>
		private void RefreshTools()
		{
			if (CurrentTool != null)
			{
				IMachineObjectData mobj = _dataService.GetMachineObject(CurrentTool.ObjectId, ParameterFragment.UpdatedState) as IMachineObjectData;
				if (mobj != null)
					CurrentTool = mobj;
			}
			if (PreviousTool != null)
			{
				IMachineObjectData mobj = _dataService.GetMachineObject(PreviousTool.ObjectId, ParameterFragment.UpdatedState);
				if (mobj != null)
					PreviousTool = mobj;
			}
		}

		/// <summary>
		/// update
		/// </summary>
		/// <param name="toolPresent"></param>
		/// <returns>Return false if not unique event found</returns>
		internal bool Update(bool toolPresent)
		{
			// Re-reads the controller so the child list reflects the latest state before deciding
			// whether the event is new.
			IMachineObjectData controller = _dataService.GetMachineObject(ControllerOrSlot.ObjectId, ParameterFragment.UpdatedState) as IMachineObjectData;
			if (controller == null)
				throw new System.IO.InvalidDataException("The Controller shall not be Null!");
			ControllerOrSlot = controller;

			// Only the first child is considered; a controller or slot is treated as holding at
			// most one tool.
			var refChild = controller.Children.FirstOrDefault(); ;
			if (toolPresent)
			{
				if (refChild == null)
					throw new System.IO.InvalidDataException("The Controller must have a child");

				// A present event for the tool already recorded is normally a duplicate, but
				// controllers with tool control and a smart interface pass it through.
				if (CurrentTool != null && CurrentTool.ObjectId == refChild.ObjectId)
				{
					if (!controller.MachineObjectDescription.HasCapability(ParametersNames.IToolControl) ||
						!controller.MachineObjectDescription.HasParameter(ParametersNames.HasSmartInterface))
					{
						logger.Debug("Ignore duplicate event on tool handling {0} Current Tool :{1} Previous Tool:{2}",Name, CurrentTool, PreviousTool);
						return false;
					}
				}
			}
			else
			{
				if (refChild != null)
					throw new System.IO.InvalidDataException("The Controller must NOT have a child");
				// Once the child check above has passed, refChild is null here, so this reduces to
				// CurrentTool being null: a second removal is dropped.
				if (CurrentTool == null && refChild == null)
				{
					logger.Debug("Ignore duplicate event on tool handling {0} Current Tool :{1} Previous Tool:{2}", Name, CurrentTool, PreviousTool);
					return false;
				}
			}

			// current might be also removed by event not only by external sources!
			RefreshTools();

			//Update State
			PreviousTool = CurrentTool;
			// PreviousTool now holds the refreshed tool from before this event, so a removal event
			// can still name the tool that left.
			if (refChild != null)
			{
				//special case for rsi 
				bool toolControlRsi = ControllerOrSlot.DescriptionName == "ToolControlRsiDescription";
				// An existing current tool is kept while it is still the child, unless the controller
				// is the RSI type, which always re-reads its child.
				if (CurrentTool == null || toolControlRsi || CurrentTool.ObjectId != refChild.ObjectId)
					CurrentTool = _dataService.GetMachineObject(refChild.ObjectId, ParameterFragment.UpdatedState)  as IMachineObjectData;
			}
			else
				CurrentTool = null;
			// True means the state changed and an event should be raised.
			return true;
		}


		/// <summary>
		/// The name of the conroller or slot
		/// </summary>
		public string Name
		{
			get { return ControllerOrSlot.Name; }
		}
		/// <summary>
		/// Snapshot of the controller used to track the subscribed parameters.
		/// To gather the current value update the snapshot throu _dataService
		/// </summary>
		public IMachineObjectData ControllerOrSlot { get; private set; }


		/// <summary>
		/// The current tool state. If null the tool is removed o not initialized yet.
		/// </summary>
		public IMachineObjectData CurrentTool { get; internal set; }

		/// <summary>
		/// Set to the prior CurrentTool on every accepted update, including removals.
		/// </summary>
		public IMachineObjectData PreviousTool { get; internal set; }

		/// <summary>
		/// Example output: "&lt;ToolEntry [Left] Tool=X  PreviousTool=Y&gt;".
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendFormat("<ToolEntry [{0}]", Name);
			if (CurrentTool != null)
				sb.AppendFormat(" Tool={0}", CurrentTool.Name);
			if (PreviousTool != null)
				sb.AppendFormat("  PreviousTool={0}", PreviousTool.Name);
			sb.Append(">");
			return sb.ToString();
		}
	}
}
