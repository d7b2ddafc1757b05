using System;
using Telbezo.Palplus.Integration.Driver;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
	/// <summary>
	/// Updatebale for SmartSpme
	/// </summary>
	public class SmartSpmeUpdateable : SmartObjectUpdateable
	{
		/// <summary>
		/// Validates the object and initializes the parameters
		/// </summary>
		protected override void ValidateAndInitializeParameters()
		{
			// The base registers the shared smart-object parameters first.
			base.ValidateAndInitializeParameters();

			if (this.module.ModuleTypeName.Equals(SmartSpme.TypeName))
			{
				var m = this.module;
				if (m.Definition.HasParameter("SpmeStatus"))
				{
					this.RegisterWritableParameter("SpmeStatus");
				}
			}
		}

		/// <summary>
		/// SpmeStatus
		/// </summary>
		public int SpmeStatus
		{
			get { return (int)this["SpmeStatus"]; }
			set { this["SpmeStatus"] = value; }
		}

		/// <summary>
		/// SpmeStatus Enum
		/// </summary>
		public SmartObjectStatusOptions SpmeStatusEnum
		{
			// Reads and writes the same stored int as SpmeStatus; both views stay in step.
			get { return (SmartObjectStatusOptions)this["SpmeStatus"]; }
			set { this["SpmeStatus"] = (int)value; }
		}
	}
}
