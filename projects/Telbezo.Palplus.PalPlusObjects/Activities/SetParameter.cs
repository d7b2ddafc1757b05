using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Registers this activity under the type name "SetParameter". TypeName reads the name back
	/// from this attribute, so the two always agree.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "SetParameter")]
	public class SetParameter : ActivityData
	{
		/// <summary>
		/// Wraps an existing activity data object, so its parameters can be read and written
		/// through the typed accessors below.
		/// </summary>
		internal SetParameter(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public SetParameter()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reads the attribute through reflection on every call. Indexing [0] throws if the
			// attribute is ever removed from the class.
			get { return ((ModelObjectAttribute[])typeof(SetParameter).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// MachineObject to be updated.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			// Each get builds a new accessor bound to this activity. The key string must match the
			// stored parameter name exactly.
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}

		/// <summary>
		/// Property name to be updated.
		/// </summary>
		public ParameterAccessor<string> Name
		{
			get { return new ParameterAccessor<string>(this, "Name"); }
		}

		/// <summary>
		/// Property value to be assigned, treated as integer.
		/// </summary>
		public ParameterAccessor<int> ValueInt
		{
			// Set only the value field that matches the type of the named property.
			get { return new ParameterAccessor<int>(this, "ValueInt"); }
		}

		/// <summary>
		/// Property value to be assigned, treated as string.
		/// </summary>
		public ParameterAccessor<string> ValueString
		{
			get { return new ParameterAccessor<string>(this, "ValueString"); }
		}
	}
}
