/*
 * Typed view of an activity with the same four parameter keys as the injector valve activity:
 * Target, Position, InjectedSignal1 and InjectedSignal2. Each property builds a new
 * ParameterAccessor on this instance, and TypeName comes from the ModelObject attribute.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "MoveTwoPositionNPortValve")]
	public class MoveTwoPositionNPortValve : ActivityData
	{
		internal MoveTwoPositionNPortValve(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public MoveTwoPositionNPortValve()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection runs on every call. An empty attribute array, which happens when the
			// attribute is absent, makes [0] throw.
			get { return ((ModelObjectAttribute[])typeof(MoveTwoPositionNPortValve).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Containing module.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}

		/// <summary>
		/// The valve position.
		/// </summary>
		public ParameterAccessor<int> Position
		{
			// The position is an int with no range enforced in this class. It reaches the activity
			// data only through the accessor keyed "Position".
			get { return new ParameterAccessor<int>(this, "Position"); }
		}

		public ParameterAccessor<MachineObjectReference> InjectedSignal1
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "InjectedSignal1"); }
		}

		public ParameterAccessor<MachineObjectReference> InjectedSignal2
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "InjectedSignal2"); }
		}
	}
}
