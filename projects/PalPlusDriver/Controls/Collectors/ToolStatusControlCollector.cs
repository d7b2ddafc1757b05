/*
 * Turns configuration-service tool events into dictionaries passed to Add under a string key. The
 * events cover tools placed on or removed from a park station, tools mounted on or removed from
 * the head, smart usage parameter changes and module data updates. For a tool, the first child
 * whose type is a smart syringe or SPME description is resolved through the configuration service
 * to supply its data object and description. Location names and GUIDs come from walking module
 * parents. GetEditableDictionary snapshots a module's parameter values using its description's
 * parameter names. Activate and Deactivate attach and detach the same four handlers.
 */
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.PalPlusApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Integration.Driver.Controls.Collectors
{
	internal class ToolStatusControlCollector : ControlDataCollector
	{
		private readonly IPalPlusConfigurationService _configurationService;

		public ToolStatusControlCollector(IPalPlusDriver driver)
			: base(driver)
		{
			// The service is resolved once here, and both subscriptions and unsubscriptions go
			// through this same instance.
			_configurationService = driver.Services.GetConfigurationService();
		}

		public override void Activate()
		{
			base.Activate();
			_configurationService.ModuleDataUpdated += ConfigurationService_ModuleDataUpdated;
			_configurationService.ToolOnHeadChanged += ConfigurationService_ToolOnHeadToolStatusChanged;
			_configurationService.SmartUsageDataParameterChanged += ConfigurationService_SmartObjectParameterChanged;
			_configurationService.ToolOnParkStationChanged += ConfigurationService_ToolOnParkStationChanged;
		}

		private void ConfigurationService_ToolOnParkStationChanged(object sender, ParkStationToolChangeEventArgs e)
		{
			if (e == null)
			{
				return;
			}
			Dictionary<object, object> dictionary = new Dictionary<object, object>();
			// A null Tool means a removal, recorded with the station's id, object and slot name
			// under the "_Removed" key. e.ParkSlot is read without a check.
			if (e.Tool == null)
			{
				dictionary.Add("ToolGUID", null);
				dictionary.Add("ParkstationGuid", e.ObjectId);
				dictionary.Add("Parkstation", e.ParkStation);
				dictionary.Add("ParkSlot", e.ParkSlot.ParkStationName);
				Add(dictionary, "ConfigurationService_ToolOnParkStationChanged_Removed");
				return;
			}
			// When Tool is not a Module, the dictionary stays empty and is still added under the
			// "_Add" key.
			Module module = e.Tool as Module;
			if (module != null)
			{
				// This takes the first child whose type name matches either smart description.
				// With none, SmartObject and Description stay null in the entry.
				IModuleReference moduleReference = module.Children.FirstOrDefault((IModuleReference x) => x.ModuleTypeName.Equals("SmartSyringeDescription") || x.ModuleTypeName.Equals("SmartSpmeDescription"));
				IMachineObjectDescriptionData machineObjectDescriptionData = null;
				IMachineObjectData machineObjectData = null;
				if (moduleReference != null)
				{
					Module smartModule = _configurationService.GetModule(moduleReference) as Module;
					if (smartModule != null)
					{
						machineObjectData = smartModule.DataObject;
						if (machineObjectData != null)
						{
							machineObjectDescriptionData = machineObjectData.MachineObjectDescription;
						}
					}
				}
				IMachineObjectDescriptionData machineObjectDescription = module.DataObject.MachineObjectDescription;
				// The tool's parent is its slot, giving LocationName, and the slot's parent is the
				// location, giving ParentLocationName. Both GetModule results are dereferenced
				// directly.
				IModule slotModule = _configurationService.GetModule(module.ParentObject);
				IModule locationModule = _configurationService.GetModule(slotModule.ParentObject);
				dictionary = new Dictionary<object, object>
				{
					{
						"Tool",
						module.DataObject
					},
					{
						"SmartObject",
						machineObjectData
					},
					{
						"Description",
						machineObjectDescriptionData
					},
					{
						"ToolDescription",
						machineObjectDescription
					},
					{
						"ParentGUID",
						e.ObjectId
					},
					{
						"ParentLocationName",
						locationModule.Name
					},
					{
						"LocationName",
						slotModule.Name
					},
					{
						"IsInHead",
						false
					}
				};
			}
			Add(dictionary, "ConfigurationService_ToolOnParkStationChanged_Add");
		}

		private void ConfigurationService_SmartObjectParameterChanged(object sender, SmartUsageDataParameterChangeEventArgs e)
		{
			// The pattern match limits this to Module instances that have both a data object and a
			// parent.
			if (e != null && e.Module != null && e.Module is Module module && module.DataObject != null && module.ParentObject != null)
			{
				IMachineObjectDescriptionData machineObjectDescription = module.DataObject.MachineObjectDescription;
				// SPME modules always pass. Syringe modules also need a grandparent, because
				// ToolControlGUID is read from ParentObject.ParentObject. Here the module's parent
				// supplies ToolGUID.
				if (machineObjectDescription.DescriptionName.Equals("SmartSpmeDescription") || (machineObjectDescription.DescriptionName.Equals("SmartSyringeDescription") && module.ParentObject.ParentObject != null))
				{
					Dictionary<object, object> dictionary = new Dictionary<object, object>();
					Dictionary<string, object> editableDictionary = GetEditableDictionary(machineObjectDescription, module);
					dictionary.Add("ToolGUID", Convert.ToString(module.ParentObject.ObjectId));
					dictionary.Add("ToolControlGUID", Convert.ToString(module.ParentObject.ParentObject.ObjectId));
					dictionary.Add("EditableDict", editableDictionary);
					// This shares the "ConfigurationService_ModuleDataUpdated" key with the
					// module-update handler, so both kinds of change arrive as one entry type.
					Add(dictionary, "ConfigurationService_ModuleDataUpdated");
				}
			}
		}

		private void ConfigurationService_ToolOnHeadToolStatusChanged(object sender, HeadToolChangeEventArgs e)
		{
			if (e == null)
			{
				return;
			}
			Module module = e.Tool as Module;
			Dictionary<object, object> dictionary;
			// Any Tool that is not a Module, null included, is recorded as a head removal. Every
			// field is null except ParentGUID, and IsInHead is false.
			if (module == null)
			{
				dictionary = new Dictionary<object, object>
				{
					{
						"Tool",
						null
					},
					{
						"SmartObject",
						null
					},
					{
						"Description",
						null
					},
					{
						"ToolDescription",
						null
					},
					{
						"ParentGUID",
						e.ObjectId
					},
					{
						"LocationName",
						null
					},
					{
						"IsInHead",
						false
					}
				};
				Add(dictionary, "ConfigurationService_ToolOnHeadToolStatusChanged");
				return;
			}
			IModuleReference moduleReference = module.Children.FirstOrDefault((IModuleReference x) => x.ModuleTypeName.Equals("SmartSyringeDescription") || x.ModuleTypeName.Equals("SmartSpmeDescription"));
			IMachineObjectDescriptionData machineObjectDescriptionData = null;
			IMachineObjectData machineObjectData = null;
			if (moduleReference != null)
			{
				Module smartModule = _configurationService.GetModule(moduleReference) as Module;
				if (smartModule != null)
				{
					machineObjectData = smartModule.DataObject;
					if (machineObjectData != null)
					{
						machineObjectDescriptionData = machineObjectData.MachineObjectDescription;
					}
				}
			}
			IMachineObjectDescriptionData machineObjectDescription = module.DataObject.MachineObjectDescription;
			// The parent is found by its data-object address. The location name is that parent's
			// own parent name, or an empty string if the lookup gives no Module.
			Module parentModule = _configurationService.GetModule(module.DataObject.Parent.Address) as Module;
			string locationName = string.Empty;
			if (parentModule != null)
			{
				locationName = parentModule.ParentObject.Name;
			}
			dictionary = new Dictionary<object, object>
			{
				{
					"Tool",
					module.DataObject
				},
				{
					"SmartObject",
					machineObjectData
				},
				{
					"Description",
					machineObjectDescriptionData
				},
				{
					"ToolDescription",
					machineObjectDescription
				},
				{
					"ParentGUID",
					e.ObjectId
				},
				{
					"LocationName",
					locationName
				},
				{
					"IsInHead",
					true
				}
			};
			Add(dictionary, "ConfigurationService_ToolOnHeadToolStatusChanged");
		}

		private void ConfigurationService_ModuleDataUpdated(object sender, ModuleDataUpdateEventArgs e)
		{
			// Only updates with a null ParameterName or one containing "Count" pass. For example,
			// "UsageCount" continues and "Volume" returns. The module also needs a data object and
			// a parent.
			if (e == null || (e.ParameterName != null && !e.ParameterName.Contains("Count")) || e.Module == null || !(e.Module is Module module) || module.DataObject == null || module.ParentObject == null)
			{
				return;
			}
			IMachineObjectDescriptionData machineObjectDescription = module.DataObject.MachineObjectDescription;
			if (machineObjectDescription == null)
			{
				return;
			}
			Dictionary<object, object> dictionary;
			// A tool with children and the smart-interface capability is keyed by its own id, so
			// GUID and ToolGUID hold the same value, and its parent supplies ToolControlGUID.
			if (module.Children.Any() && machineObjectDescription.HasCapability("IToolWithSmartInterface"))
			{
				string guid = Convert.ToString(module.ObjectId);
				dictionary = new Dictionary<object, object>();
				string toolGuid = Convert.ToString(module.ObjectId);
				string toolControlGuid = Convert.ToString(module.ParentObject.ObjectId);
				Dictionary<string, object> editableDictionary = GetEditableDictionary(machineObjectDescription, module);
				dictionary.Add("GUID", guid);
				dictionary.Add("ToolGUID", toolGuid);
				dictionary.Add("EditableDict", editableDictionary);
				dictionary.Add("ToolControlGUID", toolControlGuid);
				Add(dictionary, "ConfigurationService_ModuleDataUpdated");
				return;
			}
			// A smart module itself is keyed one level up: the parent is the tool and the
			// grandparent is the tool control, the same as in the smart-parameter handler.
			if (machineObjectDescription.DescriptionName.Equals("SmartSpmeDescription") || (machineObjectDescription.DescriptionName.Equals("SmartSyringeDescription") && module.ParentObject.ParentObject != null))
			{
				dictionary = new Dictionary<object, object>();
				Dictionary<string, object> editableDictionary2 = GetEditableDictionary(machineObjectDescription, module);
				dictionary.Add("ToolGUID", Convert.ToString(module.ParentObject.ObjectId));
				dictionary.Add("ToolControlGUID", Convert.ToString(module.ParentObject.ParentObject.ObjectId));
				dictionary.Add("EditableDict", editableDictionary2);
				Add(dictionary, "ConfigurationService_ModuleDataUpdated");
				return;
			}
			// Every other module is treated as the tool itself, with its parent as the tool
			// control.
			Dictionary<object, object> dictionary2 = new Dictionary<object, object>();
			Dictionary<string, object> editableDictionary3 = GetEditableDictionary(machineObjectDescription, module);
			dictionary2.Add("ToolGUID", Convert.ToString(module.ObjectId));
			dictionary2.Add("ToolControlGUID", Convert.ToString(module.ParentObject.ObjectId));
			dictionary2.Add("EditableDict", editableDictionary3);
			Add(dictionary2, "ConfigurationService_ModuleDataUpdated");
		}

		private Dictionary<string, object> GetEditableDictionary(IMachineObjectDescriptionData description, IModule moduleObject)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (description != null)
			{
				foreach (IParameterDescription parameterDescription in description.ParameterDescriptions)
				{
					// A parameter missing from the module leaves value at null, so the key is
					// still present. A duplicate parameter name in the description makes
					// Dictionary.Add throw ArgumentException.
					moduleObject.Parameters.TryGetValue(parameterDescription.Name, out object value);
					dictionary.Add(parameterDescription.Name, value);
				}
			}
			return dictionary;
		}

		public override void Deactivate()
		{
			// The four handlers are removed before base.Deactivate, the reverse of Activate's
			// order.
			_configurationService.ModuleDataUpdated -= ConfigurationService_ModuleDataUpdated;
			_configurationService.ToolOnHeadChanged -= ConfigurationService_ToolOnHeadToolStatusChanged;
			_configurationService.SmartUsageDataParameterChanged -= ConfigurationService_SmartObjectParameterChanged;
			_configurationService.ToolOnParkStationChanged -= ConfigurationService_ToolOnParkStationChanged;
			base.Deactivate();
		}
	}
}
