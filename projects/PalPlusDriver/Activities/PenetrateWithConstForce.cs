/*
 * Declares the PenetrateWithConstForce activity type, tagged with the driver attribute. Target and
 * Index are kept in the Activity base's parameter store by string key. Each is read via
 * TryGetValue with a null fallback and written via the indexer, and each has a definition lookup
 * on the same key.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "PenetrateWithConstForce")]
	public class PenetrateWithConstForce : Activity
	{
		public PenetrateWithConstForce(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal PenetrateWithConstForce(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public PenetrateWithConstForce()
		{
		}

		public static string TypeName { get { return "PenetrateWithConstForce"; } }
		/// <summary>
		/// Element 0 is read without a length check, so the attribute must stay on this class.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(PenetrateWithConstForce).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		public IModuleReference Target
		{
			get
			{
				IModuleReference value;
				if (TryGetValue("Target", out value))
					return value;

				return null;
			}

			set
			{
				this["Target"] = value;
			}
		}

		public IParameterDefinition Target_Definition
		{
			// Throws InvalidCastException if Definition is not an IParameterDefinitionContainer.
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Target"); }
		}

		public Int32? Index
		{
			get
			{
				Int32 value;
				// An absent Index reads as null, never as 0; a stored 5 returns 5.
				if (TryGetValue("Index", out value))
					return value;

				return null;
			}

			set
			{
				this["Index"] = value;
			}
		}

		public IParameterDefinition Index_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Index"); }
		}
	}
}
