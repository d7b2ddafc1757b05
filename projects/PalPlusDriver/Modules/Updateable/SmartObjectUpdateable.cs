/*
 * Exposes the optional parameters of a smart syringe or SPME module for editing, and serves as the
 * base that the syringe and SPME updateables extend with a status parameter. Validation registers
 * only those of the four names that the module's definition declares. For any other module type it
 * registers none and throws nothing, so every property reads null and writes are ignored.
 */
using System;
using Telbezo.Palplus.Integration.Driver;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
	/// <summary>
	/// Updatebale for SmartSyringe
	/// </summary>
	public class SmartObjectUpdateable : UpdateableModule
	{
		/// <summary>
		/// Validates the object and initializes the parameters
		/// </summary>
		protected override void ValidateAndInitializeParameters()
		{
			if (this.module.ModuleTypeName.Equals(SmartSyringe.TypeName)
				|| this.module.ModuleTypeName.Equals(SmartSpme.TypeName))
			{
				var m = this.module;
				// Each check guards RegisterWritableParameter, which throws for a name that the
				// data object does not know.
				if (m.Definition.HasParameter("ExpiryDuration"))
				{
					this.RegisterWritableParameter("ExpiryDuration");
				}

				if (m.Definition.HasParameter("MaximumStrokesCount"))
				{
					this.RegisterWritableParameter("MaximumStrokesCount");
				}

				if (m.Definition.HasParameter("UserDescription1"))
				{
					this.RegisterWritableParameter("UserDescription1");
				}

				if (m.Definition.HasParameter("UserDescription2"))
				{
					this.RegisterWritableParameter("UserDescription2");
				}
			}
		}

		/// <summary>
		/// ExpiryDuration
		/// </summary>
		public int ExpiryDuration
		{
			// The parameter must be registered: otherwise the indexer returns null and unboxing
			// that null to int throws.
			get { return (int)this["ExpiryDuration"]; }
			set { this["ExpiryDuration"] = value; }
		}

		/// <summary>
		/// MaximumStrokesCount
		/// </summary>
		public int MaximumStrokesCount
		{
			get { return (int)this["MaximumStrokesCount"]; }
			set { this["MaximumStrokesCount"] = value; }
		}

		/// <summary>
		/// UserDescription1
		/// </summary>
		public String UserDescription1
		{
			get { return (string)this["UserDescription1"]; }
			set { this["UserDescription1"] = value; }
		}

		/// <summary>
		/// UserDescription2
		/// </summary>
		public String UserDescription2
		{
			get { return (string)this["UserDescription2"]; }
			set { this["UserDescription2"] = value; }
		}
	}
}
