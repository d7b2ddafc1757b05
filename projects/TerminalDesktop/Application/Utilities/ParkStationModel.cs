using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
	/// <summary>
	/// Caches park stations, their slots and stored tools, rebuilt on every reload; all lookups
	/// read this snapshot and never query the data service.
	/// </summary>
	public class ParkStationModel : BulkyProxy
	{
		#region Constants and Fields

		private const string ReferencePointIdLeftHead = "ReferencePointIdLeftHead";
		private const string ReferencePointIdRightHead = "ReferencePointIdRightHead";

		private static readonly Logger logger = LogManager.GetLogger(typeof (ParkStationModel).FullName);

		private readonly IMachineDataService dataService;
		private readonly IList<ToolSlotModel> toolSlotModel = new List<ToolSlotModel>();
		/// <summary>
		/// Maps each stored tool to the arms (left, right or both) that can use the slot holding
		/// it.
		/// </summary>
		private readonly IDictionary<IMachineObjectData, RobotResources> tools = new Dictionary<IMachineObjectData, RobotResources>();
		/// <summary>
		/// Holds one teach point per station, used by GetParkstationAtPosition to match an x
		/// position within 5 mm.
		/// </summary>
		private readonly IDictionary<IMachineObjectData, Vector> parkStationsAndTeachPoints = new Dictionary<IMachineObjectData, Vector>();

		/// <summary>
		/// Last empty slot found that both arms can use; stays null when no such slot exists.
		/// </summary>
		private ParkSlot parkSlotLHRH;
		private IMachineObjectData nextAvailableTool;
		private bool isTaught;

		#endregion Constants and Fields

		/// <summary>
		/// Initializes a new instance of the <see cref="ParkStationModel"/> class.
		/// </summary>
		/// <param name="dataService">The data service.</param>
		public ParkStationModel(IMachineDataService dataService)
		{
			if (dataService == null)
			{
				throw new ArgumentNullException("dataService");
			}

			this.dataService = dataService;
			// Fills the caches at once, so the queries work right after construction.
			Reload();
		}

		#region Public Properties

		/// <summary>
		/// Determines if the parkstations have been taught for all avaible slots.
		/// </summary>
		public bool IsTaught
		{
			get { return isTaught; }
			private set { isTaught = value; }
		}

		/// <summary>
		/// Determines the validity of the persistence.
		/// </summary>
		public bool IsValid { get; private set; }

		/// <summary>
		/// Determines the availability of a tool.
		/// </summary>
		public bool IsToolAvailable { get; private set; }

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Gets next available tool
		/// </summary>
		/// <returns>a tool</returns>
		public IMachineObjectData GetAvailableTool()
		{
			return nextAvailableTool;
		}

		/// <summary>
		/// Gets a parkslot for LHRH tool exchange
		/// </summary>
		/// <returns>a parkslot</returns>
		public IMachineObjectData GetFreeChangeSlot()
		{
			return parkSlotLHRH;
		}

		/// <summary>
		/// Returns a single tool for a specified parkstation and since a parkstation can contain up to three different tools the slot is used for addressing the tool. <br/><br/>
		/// Attention: This method does NOT check if a tool is active! An empty slot (return value is null) does not necessarily mean the tool is inactive, because the slot may
		/// be taught for a specific tool but the tool itself has not actually been defined (yet). What does this mean? There may be tools for grinding or gluing which have to be defined 
		/// within the Parkstation (as the position in the station is different) but are not yet active in the Calibration/ToolBuilder/QuickTaught applications (because no 
		/// TCP values available, etc). To avoid displaying it even if it's not yet defined this additional check is required.
		/// </summary>
		/// <param name="parkStation">Parkstation</param>
		/// <param name="slot">Slot (1 - 3)</param>
		/// <returns>tool object at the slot position within a parkstation - please note that the return can be null (please see description above)</returns>
		public IMachineObjectData GetTool(IMachineObjectData parkStation, Slot slot)
		{
			if (IsValid)
			{
				// Slot order is the order in which slots were added during reload, so the slot
				// index depends on the data service's child order.
				var toolsAtParkStation = toolSlotModel.Where(toolStationModel => toolStationModel.ToolStation.ObjectId == parkStation.ObjectId).Select(toolStationModel => toolStationModel.Tool).ToList();

				// The count check keeps ElementAt in range; a station with fewer slots gives null
				// instead of throwing.
				if (toolsAtParkStation.Count > (int) slot)
				{
					return toolsAtParkStation.ElementAt((int) slot);
				}
			}

			return null;
		}

		/// <summary>
		/// Returns a list of all tool objects. <br/><br/>
		/// Attention: This method does not check if a tool is active! To filter tools use method GetToolsToBeCalibrated(RobotResources robotResource). <br/>
		/// </summary>
		/// <returns>all tool objects</returns>
		public IEnumerable<IMachineObjectData> GetTools()
		{
			if (IsValid)
			{
				return tools.Keys;
			}
			return new List<IMachineObjectData>();
		}

		/// <summary>
		/// Gets all available TCP's from tool objects for a certain arm defined using robot resource. <br/>
		/// The return value is a set of tools that can be calibrated, defined and toughtup. <br/>
		/// It also prevents listing tools being out of work space as returned (multiple) tool objects by the framework.
		/// </summary>
		/// <param name="robotResource">The required robot resource - also possible to use for multiple arms.</param>
		/// <returns>a list of tools</returns>
		public IEnumerable<IMachineObjectData> GetToolsToBeCalibrated(RobotResources robotResource)
		{
			if (IsValid)
			{
				// HasFlag with a combined value such as LeftArm | RightArm matches only tools
				// usable by both arms.
				return tools.Keys.Where(key => tools[key].HasFlag(robotResource));
			}
			return new List<IMachineObjectData>();
		}

		/// <summary>
		/// Gets the calibrated tool.
		/// </summary>
		/// <param name="referencePointId">The reference point id.</param>
		/// <returns></returns>
		public IMachineObjectData GetCalibratedTool(int referencePointId)
		{
			// Zero is treated as "no reference point", so it never matches a tool whose parameters
			// are unset.
			if (referencePointId == 0)
			{
				return null;
			}
			// A tool matches if either head's reference point id equals the argument; the first
			// match in dictionary order wins.
			return tools.Keys.FirstOrDefault(calibratedTool => referencePointId == (int) calibratedTool.GetParameter(ReferencePointIdLeftHead).Value || referencePointId == (int) calibratedTool.GetParameter(ReferencePointIdRightHead).Value);
		}

		/// <summary>
		/// Gets all parkstations.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<IMachineObjectData> GetAllParkStations()
		{
			var parkstations = new List<IMachineObjectData>();

			// Where is evaluated lazily, so each station is checked against the list as it grows
			// and added only once.
			foreach (var stationAndSlot in toolSlotModel.Where(stationAndSlot => !parkstations.Contains(stationAndSlot.ToolStation)))
			{
				parkstations.Add(stationAndSlot.ToolStation);
			}
			return parkstations;
		}

		/// <summary>
		/// Gets the park slots.
		/// </summary>
		/// <param name="parkstation">The parkstation.</param>
		/// <returns></returns>
		public IEnumerable<IMachineObjectData> GetParkSlots(IMachineObjectData parkstation)
		{
			if (parkstation == null)
			{
				throw new ArgumentNullException("parkstation");
			}

			return toolSlotModel.Where(stationAndSlot => stationAndSlot.ToolStation.ObjectId == parkstation.ObjectId).Select(stationAndSlot => stationAndSlot.ToolSlot);
		}

		/// <summary>
		/// Determines whether the specified target context is concerned.
		/// </summary>
		/// <param name="objectId">Id of the object.</param>
		/// <returns>
		/// <c>true</c> if the specified target context is concerned; otherwise, <c>false</c>.
		/// </returns>
		public override bool IsConcerned(Guid objectId)
		{
			foreach (var item in toolSlotModel)
			{
				// Returns true when the id belongs to the tool, the slot or the station of any
				// entry; a null tool only skips the tool check.
				if (item.Tool == null || (!item.Tool.ObjectId.Equals(objectId)))
				{
					if (!item.ToolSlot.ObjectId.Equals(objectId))
					{
						if (!item.ToolStation.ObjectId.Equals(objectId))
						{
							continue;
						}
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Enables or disables wheel saftey for all Parkstations.
		/// </summary>
		/// <param name="enabled">Wheel saftey is enabled if true otherwise disabled.</param>
		public void SetParkStationsEnabled(bool enabled)
		{
			foreach (var station in this.GetAllParkStations())
			{
				this.SetParkStationEnabled(station, enabled);
			}
		}

		/// <summary>
		/// Enables or disables wheel saftey for a specific Parkstation.
		/// </summary>
		/// <param name="parkStation">The Parkstation as IMachineObjectData.</param>
		/// <param name="enabled">Wheel saftey is enabled if true otherwise disabled.</param>
		/// <returns>The value satus of the property.</returns>
		public bool SetParkStationEnabled(IMachineObjectData parkStation, bool enabled)
		{
			var successfullyStored = true;

			// Change stations are skipped and report success, as are stations of any other unknown
			// description.
			if (!parkStation.DescriptionName.Equals("ChangeStationDescription"))
			{
				if (parkStation.DescriptionName.Equals("ParkStationDescription"))
				{
					try
					{
						var parkstation = parkStation.CreateUpdateObject();
						// The parameter name comes from the station's ToolEepromAccess property,
						// so the stored value is written under that name.
						parkstation.SetValue(parkStation.ToModelObject<ParkStation>().ToolEepromAccess.Name, enabled);
						dataService.SaveMachineObject(parkstation);
					}
					catch (PalException)
					{
						logger.Info(CultureInfo.InvariantCulture, "ToolEepromAccess of Parkstation {0} could not be set to {1}", parkStation.Name, enabled.ToString(CultureInfo.InvariantCulture));
						successfullyStored = false;
					}
				}
			}

			return successfullyStored;
		}

		/// <summary>
		/// Gets the parkstation.
		/// </summary>
		/// <param name="parkslot">The parkslot.</param>
		/// <returns></returns>
		public IMachineObjectData GetParkStationOfParkSlot(IMachineObjectData parkslot)
		{
			return toolSlotModel.Where(stationAndSlot =>  stationAndSlot.ToolSlot.ObjectId == parkslot.ObjectId).Select(stationAndSlot => stationAndSlot.ToolStation).FirstOrDefault();
		}

		/// <summary>
		/// Gets the parkstation at position.
		/// </summary>
		/// <param name="xPos">The x position.</param>
		/// <returns></returns>
		public IMachineObjectData GetParkstationAtPosition(Quantity xPos)
		{
			// Tolerance is exclusive on both ends: with a teach point at x = 100 mm, only
			// positions strictly between 95 mm and 105 mm match.
			var positionByTolerance = new Quantity(5, "mm");

			// Returns the first station in range; if ranges overlap, dictionary order decides.
			foreach (var toolParkStation in parkStationsAndTeachPoints)
			{
				var lowerLimit = toolParkStation.Value.QuantityX.ValueSI - positionByTolerance.ValueSI;
				var upperLimit = toolParkStation.Value.QuantityX.ValueSI + positionByTolerance.ValueSI;

				if (xPos.ValueSI < upperLimit && xPos.ValueSI > lowerLimit)
				{
					return toolParkStation.Key;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the tool in parkslot.
		/// </summary>
		/// <param name="parkSlot">The parkslot.</param>
		/// <returns></returns>
		public IMachineObjectData GetToolInParkSlot(ParkSlot parkSlot)
		{
			return toolSlotModel.Where(slotModel => slotModel.ToolSlot.ObjectId.Equals(parkSlot.ObjectId)).Select(slotModel => slotModel.Tool).FirstOrDefault();
		}

		#endregion Public Methods

		#region Methods

		protected override void ReloadInternal()
		{
			try
			{
				// Everything is cleared first so that a failed or partial reload never mixes old
				// and new entries.
				this.IsValid = false;
				this.tools.Clear();
				this.nextAvailableTool = null;
				this.parkSlotLHRH = null;
				this.IsToolAvailable = false;
				this.parkStationsAndTeachPoints.Clear();
				this.toolSlotModel.Clear();
				var taughtSlotsForAllParkstation = 0;
				var listOfAllParkStations = this.dataService.GetMachineObjects(MachineObjectReference.FromCapability("IParkStation"), ParameterFragment.Deflate);
				// With no stations the model stays invalid and every tool query returns empty.
				if (listOfAllParkStations == null)
				{
					return;
				}

				foreach (var parkStation in listOfAllParkStations)
				{
					if (parkStation.DescriptionName == "ChangeStationDescription")
					{
						this.IsToolAvailable = true;
						var exchangeSlots = parkStation.Children;
						foreach (var exchangeSlot in exchangeSlots)
						{
							var changeSlot = this.dataService.GetMachineObject(exchangeSlot, ParameterFragment.Deflate).ToModelObject<ChangeSlot>();
							this.toolSlotModel.Add(new ToolSlotModel(parkStation, changeSlot, null));
							// The station is used as the key each time, so the last change slot
							// gives the station's teach point.
							this.parkStationsAndTeachPoints[parkStation] = changeSlot.DockingPositionLeftHead.Value;

							if (changeSlot.UsableWithLeftArm())
							{
								taughtSlotsForAllParkstation++;
							}

							if (changeSlot.UsableWithRightArm())
							{
								taughtSlotsForAllParkstation++;
							}
						}
					}
					else
					{
						// Starts at y = 0, so a station whose slots all have y <= 0 gets no teach
						// point and is not found by position.
						var parkStationTeachPoint = new Vector(0, 0, 0, "m");
						foreach (var id in parkStation.Children)
						{
							var parkSlot = this.dataService.GetMachineObject(id, ParameterFragment.Deflate).ToModelObject<ParkSlot>();
							if (parkSlot != null && parkSlot.Children != null)
							{
								var toolRefID = parkSlot.Children.FirstOrDefault();
								logger.Info("Parkstation {0}, Parkslot {1}, Toolreference {2}", parkStation, parkSlot, toolRefID);
								IMachineObjectData tool = null;
								if (toolRefID != null)
								{
									tool = this.dataService.GetMachineObject(parkSlot.Children.FirstOrDefault(), ParameterFragment.Deflate);
								}

								this.toolSlotModel.Add(new ToolSlotModel(parkStation, parkSlot, tool));

								// The slot with the largest y docking position becomes the
								// station's teach point.
								if (parkSlot.DockingPositionLeftHead.Value.QuantityY > parkStationTeachPoint.QuantityY)
								{
									parkStationTeachPoint = parkSlot.DockingPositionLeftHead.Value;
								}

								var resource = RobotResources.None;
								if (parkSlot.UsableWithLeftArm())
								{
									resource |= RobotResources.LeftArm;
									// Counts one per arm, so a slot usable by both arms counts
									// twice toward IsTaught.
									taughtSlotsForAllParkstation++;
								}
								if (parkSlot.UsableWithRightArm())
								{
									resource |= RobotResources.RightArm;
									taughtSlotsForAllParkstation++;
								}

								// Fetches the tool again instead of reusing the tool loaded above,
								// so tools and toolSlotModel may hold different objects for the
								// same tool.
								if (parkSlot.Children.FirstOrDefault() != null)
								{
									var storedTool = this.dataService.GetMachineObject(parkSlot.Children.FirstOrDefault(), ParameterFragment.Deflate);

									if (storedTool != null)
									{
										this.SetNextAvailableTool(storedTool);
										// Throws if the same object is stored in two slots and
										// compares equal; the PalException catch does not cover
										// that.
										this.tools.Add(storedTool, resource);
									}
								}
								else if (resource.HasFlag(RobotResources.LeftArm) && resource.HasFlag(RobotResources.RightArm))
								{
									this.parkSlotLHRH = parkSlot;
								}
							}
						}

						if (parkStationTeachPoint.QuantityY.ValueSI > 0)
						{
							parkStationsAndTeachPoints.Add(parkStation, parkStationTeachPoint);
						}
					}
					
					// Set after each station, so the value reflects all stations once the loop
					// ends. Example: 3 slots with 2 usable by both arms and 1 by none give 4 >= 3,
					// which counts as taught.
					this.IsTaught = toolSlotModel.Count <= taughtSlotsForAllParkstation;
					this.IsValid = true;
				}
			}
			catch (PalException)
			{
				// On a data service failure the partly filled caches stay, but IsValid = false
				// hides them from the guarded queries.
				this.IsValid = false;
			}
		}

		#region MethodsNextAvailableTool

		private void SetNextAvailableTool(IMachineObjectData tool)
		{
			// Only the first tool found is kept as the next available one; later tools just set
			// the flag.
			this.IsToolAvailable = true;
			if (this.nextAvailableTool == null)
			{
				this.nextAvailableTool = tool;
			}
		}

		#endregion MethodsNextAvailableTool

		#endregion Methods

		/// <summary>
		/// Values are zero-based indices into a station's slots in the order they were added.
		/// </summary>
		public enum Slot
		{
			Slot1 = 0,

			Slot2 = 1,

			Slot3 = 2
		}

		/// <summary>
		/// Finds which parkstation and parkslot the tool is in. If tool is not in the parkstation then parkslot and parkstations are set to null.
		/// </summary>
		/// <param name="tool">The tool.</param>
		/// <param name="parkStation">The park station.</param>
		/// <param name="parkSlot">The park slot.</param>
		public void FindToolInParkstation(IMachineObjectData tool, out IMachineObjectData parkStation, out IMachineObjectData parkSlot)
		{
			parkStation = null;
			parkSlot = null;

			foreach (var model in toolSlotModel)
			{
				if (model.Tool != null && model.Tool.ObjectId == tool.ObjectId)
				{
					parkStation = model.ToolStation;
					parkSlot = model.ToolSlot;

					return;
				}
			}
		}
	}

	/// <summary>
	/// Holds one station/slot pair and the tool in that slot; the tool is null for an empty slot or
	/// a change slot.
	/// </summary>
	internal class ToolSlotModel
	{
		public ToolSlotModel(IMachineObjectData toolStation, IMachineObjectData toolSlot, IMachineObjectData tool)
		{
			if (toolStation == null)
			{
				throw new ArgumentNullException("toolStation");
			}

			if (toolSlot == null)
			{
				throw new ArgumentNullException("toolSlot");
			}

			Tool = tool;
			ToolSlot = toolSlot;
			ToolStation = toolStation;
		}

		public IMachineObjectData Tool { get; private set; }

		public IMachineObjectData ToolStation { get; private set; }

		public IMachineObjectData ToolSlot { get; private set; }
	}
}
