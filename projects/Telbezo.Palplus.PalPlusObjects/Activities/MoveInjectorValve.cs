/*
 * Typed view of an activity with four parameters: a target module reference, an integer valve
 * position and two more machine object references, InjectedSignal1 and InjectedSignal2. Each
 * property returns a new ParameterAccessor bound to this instance and a fixed key.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "MoveInjectorValve")]
	public class MoveInjectorValve : ActivityData
	{
		internal MoveInjectorValve(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public MoveInjectorValve()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// With inherit set to false, only the attribute declared on this class is found. If it
			// is removed, [0] throws.
			get { return ((ModelObjectAttribute[])typeof(MoveInjectorValve).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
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
			// The position is a plain int, and this class checks no range for it.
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
