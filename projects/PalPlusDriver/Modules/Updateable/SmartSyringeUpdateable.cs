using System;
using Telbezo.Palplus.Integration.Driver;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
	/// <summary>
	/// Updatebale for SmartSyringe
	/// </summary>
	public class SmartSyringeUpdateable : SmartObjectUpdateable
	{
		/// <summary>
		/// Validates the object and initializes the parameters
		/// </summary>
		protected override void ValidateAndInitializeParameters()
		{
			// Shared parameters come from the base; only the syringe status is added here.
			base.ValidateAndInitializeParameters();
			if (this.module.ModuleTypeName.Equals(SmartSyringe.TypeName))
			{
				var m = this.module;

				if (m.Definition.HasParameter("SyringeStatus"))
				{
					this.RegisterWritableParameter("SyringeStatus");
				}
			}
		}

		/// <summary>
		/// SyringeStatus
		/// </summary>
		public int SyringeStatus
		{
			get { return (int)this["SyringeStatus"]; }
			set { this["SyringeStatus"] = value; }
		}

		/// <summary>
		/// SyringeStatus Enum
		/// </summary>
		public SmartObjectStatusOptions SyringeStatusEnum
		{
			// Shares storage with SyringeStatus, converting through int.
			get { return (SmartObjectStatusOptions)this["SyringeStatus"]; }
			set { this["SyringeStatus"] = (int)value; }
		}
	}
}
