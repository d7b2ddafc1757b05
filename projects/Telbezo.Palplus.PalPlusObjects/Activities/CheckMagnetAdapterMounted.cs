/*
 * Typed view of an activity that takes one machine object reference, Target. TypeName comes from
 * the class's ModelObject attribute, which is read through reflection on every call.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities 
{
	[ModelObject(ModelObjectType.Activity, "CheckMagnetAdapterMounted")]
	public class CheckMagnetAdapterMounted : ActivityData 
	{
		internal CheckMagnetAdapterMounted(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public CheckMagnetAdapterMounted()
			: base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			get { return ((ModelObjectAttribute[])typeof(CheckMagnetAdapterMounted).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		public ParameterAccessor<MachineObjectReference> Target
		{
			// Each get builds a new accessor bound to this instance and the key "Target", so
			// nothing is cached between reads.
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}
	}
}
