/*
 * Defines the DetectObject activity type, tagged with the driver attribute and built on the
 * Activity base. Typed accessors wrap string keys in that base's parameter store: a getter asks
 * TryGetValue and falls back to null, and a setter assigns through the indexer. For every key, a
 * matching _Definition property fetches the parameter definition from the container behind
 * Definition.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "DetectObject")]
	public class DetectObject : Activity
	{
		/// <summary>
		/// Each constructor hands its argument, if any, straight to the Activity base and adds no
		/// state of its own.
		/// </summary>
		public DetectObject(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal DetectObject(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public DetectObject()
		{
		}

		public static string TypeName { get { return "DetectObject"; } }
		/// <summary>
		/// Index 0 on the non-inherited attribute array depends on the DriverModelObjectAttribute
		/// above staying on this class.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(DetectObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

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
			// Definition must implement IParameterDefinitionContainer, or this cast throws.
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Target"); }
		}

		public Int32? Index
		{
			get
			{
				// Reads an Int32 and lifts it to Int32?: a stored 3 comes back as 3, while a
				// failed lookup yields null rather than 0.
				Int32 value;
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

		public Boolean? CoverPlateIsOpen
		{
			get
			{
				Boolean value;
				if (TryGetValue("CoverPlateIsOpen", out value))
					return value;

				return null;
			}

			set
			{
				this["CoverPlateIsOpen"] = value;
			}
		}

		public IParameterDefinition CoverPlateIsOpen_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("CoverPlateIsOpen"); }
		}

		public Quantity SearchDistance
		{
			get
			{
				Quantity value;
				if (TryGetValue("SearchDistance", out value))
					return value;

				return null;
			}

			set
			{
				this["SearchDistance"] = value;
			}
		}

		public IParameterDefinition SearchDistance_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("SearchDistance"); }
		}

		public Quantity DetectionCurrent
		{
			get
			{
				Quantity value;
				if (TryGetValue("DetectionCurrent", out value))
					return value;

				return null;
			}

			set
			{
				this["DetectionCurrent"] = value;
			}
		}

		public IParameterDefinition DetectionCurrent_Definition
		{
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("DetectionCurrent"); }
		}
	}
}
