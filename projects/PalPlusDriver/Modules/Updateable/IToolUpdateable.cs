using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
	/// <summary>
	/// Class wrapper for updating parameters for an ITool.
	/// </summary>
	/// <example>
	/// <code>
	/// var toolUpdateable = configService.GetUpdateableParameters(tool) as IToolUpdateable;
	/// <br/>
	/// if (null != toolUpdateable)
	/// <br/>
	/// {
	///		var syringes = toolUpdateable.GetSyringeTypes();
	///		var syringe = syringes.First();
	///		toolUpdateable.SyringeType = syringe;
	///		toolUpdateable.Save();
	/// }
	/// </code>
	/// </example>
	public class IToolUpdateable : UpdateableModule
	{
		/// <summary>
		/// Validates modul and collects updateable parameters
		/// </summary>
		protected override void ValidateAndInitializeParameters()
		{
			// Throws for modules lacking the ITool capability.
			if (!this.module.Definition.HasCapability("ITool"))
			{
				throw new System.ArgumentException("Not an ITool");
			}
			// Each parameter is registered only if defined, so tool variants expose different
			// subsets; check ParameterNames.
			if (this.module.Definition.HasParameter("NeedleType"))
			{
				this.RegisterWritableParameter("NeedleType");
			}
			if (this.module.Definition.HasParameter("SyringeType"))
			{
				this.RegisterWritableParameter("SyringeType");
			}
			if (this.module.Definition.HasParameter("NeedleGuideType"))
			{
				this.RegisterWritableParameter("NeedleGuideType");
			}
			if (this.module.Definition.HasParameter("AdapterType"))
			{
				this.RegisterWritableParameter("AdapterType");
			}
			// for GasbenchInjector
			if (this.module.Definition.HasParameter("NeedleMode"))
			{
				this.RegisterWritableParameter("NeedleMode");
			}
			if (this.module.Definition.HasParameter("LeftNeedleType"))
			{
				this.RegisterWritableParameter("LeftNeedleType");
			}
			if (this.module.Definition.HasParameter("RightNeedleType"))
			{
				this.RegisterWritableParameter("RightNeedleType");
			}
		}

		/// <summary>
		/// Get a List of all Syringe Types compatible with the currently chosen Tool.
		/// </summary>
		/// <returns>An IModuleReference list with Tool Types</returns>
		public IEnumerable<IModule> GetSyringeTypes()
		{
			// Cached after the first call; this class never asks for a refresh.
			return GetMatchingTypes("SyringeType");
		}

		/// <summary>
		/// Gets or sets the currently chosen Syringe Type.
		/// </summary>
		public IModuleReference SyringeType
		{
			get
			{
				return (IModuleReference)this["SyringeType"];
			}
			set
			{
				this["SyringeType"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the currently chosen Needle Type.
		/// </summary>
		public IModuleReference NeedleType
		{
			get
			{
				return (IModuleReference)this["NeedleType"];
			}
			set
			{
				this["NeedleType"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the currently chosen Injector Adapter Type.
		/// </summary>
		public IModuleReference AdapterType
		{
			get
			{
				return (IModuleReference)this["AdapterType"];
			}
			set
			{
				this["AdapterType"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the currently chosen Tool Type Configuration.
		/// </summary>
		public int NeedleGuideType
		{
			get
			{
				// Throws if the tool has no needle guide parameter, since null cannot be cast to
				// int.
				return (int)this["NeedleGuideType"];
			}
			set
			{
				this["NeedleGuideType"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the currently chosen Tool Type Configuration.
		/// </summary>
		public NeedleGuideTypeOptions NeedleGuideTypeEnum
		{
			get
			{
				// Same stored int as NeedleGuideType, seen as the options enum.
				return (NeedleGuideTypeOptions)this["NeedleGuideType"];
			}
			set
			{
				this["NeedleGuideType"] = (int)value;
			}
		}

		/// <summary>
		/// Gets or sets the currently chosen GB Tool Type Configuration.
		/// </summary>
		public int GasbenchNeedleMode
		{
			get
			{
				// Stored under "NeedleMode"; the property name differs from the parameter name.
				return (int)this["NeedleMode"];
			}
			set
			{
				this["NeedleMode"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the currently chosen Gasbench Needle Type.
		/// </summary>
		public IModuleReference GasbenchLeftNeedleType
		{
			get
			{
				return (IModuleReference)this["LeftNeedleType"];
			}
			set
			{
				this["LeftNeedleType"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the currently chosen Gasbench Needle Type.
		/// </summary>
		public IModuleReference GasbenchRightNeedleType
		{
			get
			{
				return (IModuleReference)this["RightNeedleType"];
			}
			set
			{
				this["RightNeedleType"] = value;
			}
		}

		/// <summary>
		/// Overriden to avoid the reloading of the trays
		/// </summary>
		protected override void AfterSave()
		{
		}
	}
}
