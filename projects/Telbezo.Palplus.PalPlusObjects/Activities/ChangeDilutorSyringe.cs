/*
 * Typed view of an activity that names one dilutor. The Dilutor property returns a
 * ParameterAccessor keyed "Dilutor" on this instance, and TypeName reads the activity name from
 * the class's ModelObject attribute through reflection.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "ChangeDilutorSyringe")]
	public class ChangeDilutorSyringe : ActivityData
	{
		internal ChangeDilutorSyringe(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public ChangeDilutorSyringe()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Only the attribute placed on this class itself counts. Without it the array is empty
			// and indexing [0] throws.
			get { return ((ModelObjectAttribute[])typeof(ChangeDilutorSyringe).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Syringe adapter object.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Dilutor
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Dilutor"); }
		}
	}
}
