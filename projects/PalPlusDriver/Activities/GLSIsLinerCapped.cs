/*
 * Declares the GLSIsLinerCapped activity type, marked with the driver attribute. Its single
 * parameter, Target, is read through TryGetValue with a null fallback and written through the base
 * indexer. Its definition is looked up under the same key.
 */
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "GLSIsLinerCapped")]
	public class GLSIsLinerCapped : Activity
	{
		public GLSIsLinerCapped(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		internal GLSIsLinerCapped(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public GLSIsLinerCapped()
		{
		}

		public static string TypeName { get { return "GLSIsLinerCapped"; } }
		/// <summary>
		/// Throws IndexOutOfRangeException if the class loses its DriverModelObjectAttribute, since
		/// element 0 is taken unchecked.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(GLSIsLinerCapped).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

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
			// The cast fails with InvalidCastException when Definition is not an
			// IParameterDefinitionContainer.
			get { return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Target"); }
		}
	}
}
