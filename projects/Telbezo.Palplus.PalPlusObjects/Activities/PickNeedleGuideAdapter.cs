/*
 * Typed view of an activity with two parameters: the adapter station reference and a flag that
 * asks for a mount check. Each property returns a new ParameterAccessor bound to this instance.
 * TypeName is read from the ModelObject attribute.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "PickNeedleGuideAdapter")]
	public class PickNeedleGuideAdapter : ActivityData
	{
		internal PickNeedleGuideAdapter(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public PickNeedleGuideAdapter()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// With inherit false, a missing attribute leaves an empty array, and [0] then throws.
			get { return ((ModelObjectAttribute[])typeof(PickNeedleGuideAdapter).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Gripper pick adapter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> AdapterStation
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "AdapterStation"); }
		}

		/// <summary>
		/// True to verify the adapter was mounted.
		/// </summary>
		public ParameterAccessor<bool> CheckAdapterMounted
		{
			// The flag is typed bool, so the accessor yields true or false rather than an integer
			// flag.
			get { return new ParameterAccessor<bool>(this, "CheckAdapterMounted"); }
		}
	}
}
