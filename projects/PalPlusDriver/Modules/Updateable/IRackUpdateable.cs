using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
	/// <summary>
	/// Class wrapper for updating parameters for an IRack.
	/// </summary>
	/// <example>
	/// <code>
	/// var rackUpdateable = configService.GetUpdateableParameters(rack) as IRackUpdateable;
	/// <br/>
	/// if (null != rackUpdateable)
	/// <br/>
	/// {
	///		var vialTypes = rackUpdateable.GetVialTypes();
	///		var vial = vialTypes.First();
	///		rackUpdateable.VialType = vial;
	///		rackUpdateable.Save();
	/// }
	/// </code>
	/// </example>
	public class IRackUpdateable : UpdateableModule
	{
		/// <summary>
		/// Validates the Module and registers the required Parameters.
		/// </summary>
		protected override void ValidateAndInitializeParameters()
		{
			// Throws for modules lacking the IRack capability.
			if (!module.Definition.HasCapability("IRack"))
			{
				throw new ArgumentException("Not an IRack");
			}

			RegisterWritableParameter("RackType");
			// Tries "RackItemType" first; if the module does not define it, falls back to
			// "VialType".
			try
			{
				RegisterWritableParameter(vialTypePropertyName);
			}
			catch (Exception)
			{
				vialTypePropertyName = "VialType";
				RegisterWritableParameter(vialTypePropertyName);
			}
		}

		/// <summary>
		/// Get a List of all known Rack Types
		/// </summary>
		/// <returns>All Module Descriptions</returns>
		public IEnumerable<IModule> GetRackTypes()
		{
			return GetMatchingTypes("RackType");
		}

		/// <summary>
		/// Gets or sets the Rack Type.
		/// </summary>
		public IModuleReference RackType
		{
			get
			{
				return (IModuleReference)this["RackType"];
			}
			set
			{
				this["RackType"] = value;
			}
		}

		private IModuleReference lastRack;

		/// <summary>
		/// Returns all Vial Types for the currently choosen Rack Type.
		/// </summary>
		/// <returns>An IModuleReference list with vial HolderTypes</returns>
		public IEnumerable<IModule> GetVialTypes()
		{
			// The cached vial list is refreshed when the rack type changed since the last call;
			// RackType must not be null here.
			if (null == lastRack || RackType.ObjectId != lastRack.ObjectId)
			{
				lastRack = RackType;
				return GetMatchingTypes(vialTypePropertyName, true);
			}
			lastRack = RackType;
			return GetMatchingTypes(vialTypePropertyName);

		}

		/// <summary>
		/// Gets or sets the VialType for this Module.
		/// </summary>
		public IModuleReference VialType
		{
			get
			{
				return (IModuleReference)this[vialTypePropertyName];
			}
			set
			{
				this[vialTypePropertyName] = value;
			}
		}

		/// <summary>
		/// Delegates to the TrayConfiguration to reload the TraySystem
		/// </summary>
		protected override void AfterSave()
		{
			// Rack changes affect the tray layout, so the tray system is reloaded after every
			// save.
			this.configService.TrayConfiguration.ReloadTraySystem(true);
		}

		private string vialTypePropertyName = "RackItemType";
	}
}
