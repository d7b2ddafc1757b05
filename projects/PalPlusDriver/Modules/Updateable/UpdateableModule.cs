using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
	/// <summary>
	/// Base Class for Updatables. Implementing Updatable types need to implement a validator and collect the required parameters
	/// </summary>
	public abstract class UpdateableModule
	{
		protected internal Module module;
		internal PalPlusConfigurationBaseService configService;
		internal ModuleDataManager moduleManager;

		/// <summary>
		/// Constructor must be called by configuration
		/// </summary>
		internal UpdateableModule()
		{
		}

		private HashSet<string> writeableParameters = new HashSet<string>();
		private Dictionary<string, List<IModule>> matchingTypes = new Dictionary<string, List<IModule>>();

		/// <summary>
		/// Validate and init must be implemented.
		/// </summary>
		protected abstract void ValidateAndInitializeParameters();

		private ParameterCollection parameters { get; set; }

		/// <summary>
		/// Gets the names of the parameters, which are updatable
		/// </summary>
		public IEnumerable<String> ParameterNames
		{
			get { return writeableParameters; }
		}

		/// <summary>
		/// Gets the Module, for which these updates should be used.
		/// </summary>
		public IModule Module
		{
			get { return module; }
		}

		/// <summary>
		/// Initialisiert das Modul, validiert und ermittelt die notwendigeren Parameter.
		/// </summary>
		/// <param name="configService">Die Konfigurations Serivce für die Rückgabe</param>
		/// <param name="module">Das zu konfigurierende Modul</param>
		internal void Init(IPalPlusConfigurationService configService, IModule module)
		{
			// Starts a new collection, so calling Init again drops earlier edits.
			this.parameters = new ParameterCollection();
			this.configService = (PalPlusConfigurationBaseService)configService;
			this.moduleManager = this.configService.moduleManager;
			this.module = (Module)module;
			// Runs last, because subclasses need module and moduleManager to be set.
			ValidateAndInitializeParameters();
		}

		/// <summary>
		/// Prüft Parameter ob Vorhanden, und Merkt sie für den Save als Updatable.
		/// </summary>
		/// <param name="parameterName">Der Parameter</param>
		protected void RegisterWritableParameter(string parameterName)
		{
			// Unknown names throw; callers catch this to try an alternative name.
			if (!module.DataObject.DescriptionContainer.HasParameter(parameterName))
			{
				throw new ArgumentException(parameterName + " in not known");
			}
			writeableParameters.Add(parameterName);
			// Holds the module's current value so reading works before any change.
			var p = module[parameterName];

			parameters[parameterName] = p;
		}

		/// <summary>
		/// Invoked Before the save is triggert.
		/// </summary>
		protected virtual void BeforeSave()
		{ }

		/// <summary>
		/// Invoked after the save was triggert.
		/// </summary>
		protected virtual void AfterSave()
		{ }

		/// <summary>
		/// Gets or sets the updatable parameter value by its name. If the parameter name does not identify a updateable Parameter, or does not exist at all, the return value is null.
		/// </summary>
		/// <param name="parameterName">The name of the Parameter</param>
		/// <returns>The values of the parameter. The Type depends on the Parameter Type.</returns>
		public object this[string parameterName]
		{
			get
			{
				// Unregistered names read as null instead of throwing.
				if (!writeableParameters.Contains(parameterName))
				{
					return null;
				}

				return parameters[parameterName];
			}
			// Assigning null stores null as the value, and PrepareToSaveData then writes null for it
			// when it is saved.
			set { SetParameterValue(parameterName, value); }
		}

		/// <summary>
		/// Sets the parameters value by its name. If the parameter name does not identify a updateable Parameter, or does not exist at all, the return value is null.
		/// </summary>
		/// <param name="parameterName">The name of the Parameter</param>
		/// <param name="value">the new Value</param>
		public void SetParameterValue(string parameterName, object value)
		{
			if (writeableParameters.Contains(parameterName))
			{
				// As with the indexer, null is stored as given.
				parameters[parameterName] = value;
			}
		}

		/// <summary>
		/// Liefert die zum Parameter konfigurierten und beim System matchenden Moduldaten.
		/// Der Parameter muß vom Typ MachineObjectReference sein.
		/// </summary>
		/// <param name="parametrName">Der Parametername, besipielsweise für eine VialType Parameter</param>
		/// <returns>Eine Collection von Objekt IModule</returns>
		protected IEnumerable<IModule> GetMatchingTypes(string parametrName)
		{
			return GetMatchingTypes(parametrName, false);
		}

		/// <summary>
		/// Liefert die zum Parameter konfigurierten und beim System matchenden Moduldaten.
		/// Der Parameter muß vom Typ MachineObjectReference sein.
		/// </summary>
		/// <param name="parametrName">Der Parametername, besipielsweise für eine VialType Parameter</param>
		/// <param name="refresh">Bei TRUE wird das Ergebnis neu ermittelt, ansonsten wird das zwischengepeicherte Ergebnis genommen.</param>
		/// <returns>Eine Collection von Objekt IModule</returns>
		protected IEnumerable<IModule> GetMatchingTypes(string parametrName, bool refresh)
		{
			List<IModule> matchingList;
			// Results are cached per parameter name; refresh forces a new lookup.
			if (refresh || !matchingTypes.TryGetValue(parametrName, out matchingList))
			{
				matchingList = moduleManager.GetMatchingTypes(this.module, parametrName).ToList();
				matchingTypes[parametrName] = matchingList;
			}
			return matchingList;
		}

		/// <summary>
		/// Sichert die konfigurierten Updaten im System
		/// </summary>
		public void Save()
		{
			// Order matters: subclasses flush pending edits before saving, reload dependents
			// afterwards, and then the module is refreshed.
			BeforeSave();
			moduleManager.Save(this);
			AfterSave();
			this.moduleManager.RefreshModule(this.module);
		}

		protected internal IMachineObjectData PrepareToSaveData()
		{
			var data = module.DataObject.CreateUpdateObject();
			foreach (var key in parameters.ParameterNames)
			{
				var parameterValue = parameters.GetParameterValueObject(key);
				if (null != parameterValue && null != parameterValue.PalPlusValue)
				{
					// Uri values are turned back into machine object references before writing.
					if (parameterValue.PalPlusValue is Uri)
					{
						data.SetValue(key, MachineObjectReference.FromAddress((Uri)parameterValue.PalPlusValue));
					}
					else if (parameterValue.PalPlusValue is Base.Units.Quantity)
					{
						data.SetQuantity(key, (Base.Units.Quantity)parameterValue.PalPlusValue);
					}
					else
					{
						data.SetValue(key, parameterValue.PalPlusValue);
					}
				}
				else
				{
					// Missing or empty values are written as null.
					data.SetValue(key, null);
				}
			}
			return data;
		}
	}
}
