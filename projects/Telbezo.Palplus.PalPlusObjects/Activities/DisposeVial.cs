using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Dispose a vial using a penetrating sipper and the disposal hopper
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "DisposeVial")]
	public class DisposeVial : ActivityData
	{
		/// <summary>
		/// Wraps existing activity data so that its stored parameters can be reached through the
		/// typed accessors.
		/// </summary>
		internal DisposeVial(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public DisposeVial()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Indexing [0] throws when no ModelObject attribute is present.
			get { return ((ModelObjectAttribute[])typeof(DisposeVial).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Sipper containing containing the vial to be disposed
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Source
		{
			// Source is the sipper that holds the vial, not the vial itself.
			get { return new ParameterAccessor<MachineObjectReference>(this, "Source"); }
		}

		/// <summary>
		/// Distance beyond the top of the vial that the penetrating sipper should travel
		/// </summary>
		public ParameterAccessor<double> NeedleTransportPenetrationDepth
		{
			// Measured past the top of the vial. A larger value drives the sipper deeper.
			get { return new ParameterAccessor<double>(this, "NeedleTransportPenetrationDepth"); }
		}
	}
}
