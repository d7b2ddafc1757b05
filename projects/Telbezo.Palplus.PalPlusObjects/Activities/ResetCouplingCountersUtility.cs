using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities 
{
	/// <summary>
	/// The registered name must stay equal to the class name used elsewhere to look up this
	/// activity.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "ResetCouplingCountersUtility")]
	public class ResetCouplingCountersUtility : ActivityData 
	{
		internal ResetCouplingCountersUtility(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public ResetCouplingCountersUtility()
			: base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Indexing [0] assumes exactly one ModelObject attribute. Without one, this throws an
			// IndexOutOfRangeException.
			get { return ((ModelObjectAttribute[])typeof(ResetCouplingCountersUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// If true, reset tool coupling counters
		/// </summary>
		public ParameterAccessor<bool> ToolCoupling
		{
			// The three flags are independent, so any combination of counter groups can be reset
			// in one run.
			get { return new ParameterAccessor<bool>(this, "ToolCoupling"); }
		}

		/// <summary>
		/// If true, reset NDL coupling counters
		/// </summary>
		public ParameterAccessor<bool> NdlGuideCoupling
		{
			get { return new ParameterAccessor<bool>(this, "NdlGuideCoupling"); }
		}

		/// <summary>
		/// If true, reset plunger coupling counters
		/// </summary>
		public ParameterAccessor<bool> PlungerCoupling
		{
			get { return new ParameterAccessor<bool>(this, "PlungerCoupling"); }
		}

		/// <summary>
		/// Containing utility object.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The stored key is lowercase "machineObject", unlike the property name. Renaming
			// either one breaks existing configurations.
			get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
		}
	}
}
