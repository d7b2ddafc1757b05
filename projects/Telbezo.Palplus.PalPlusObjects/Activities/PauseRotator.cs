/*
 * Typed view of an activity with one parameter, the rotator reference Target. TypeName is read
 * from the class's ModelObject attribute through reflection.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "PauseRotator")]
	public class PauseRotator : ActivityData
	{
		internal PauseRotator(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public PauseRotator()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			get { return ((ModelObjectAttribute[])typeof(PauseRotator).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Rotator to stop motion of.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			// A fresh accessor is created on every get, bound to this instance and the key
			// "Target".
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}
	}
}
