/*
 * Typed view of an activity with two parameters: a machine object reference (Target) that holds
 * the container, and a movement speed. Each is reached through a new ParameterAccessor, and
 * TypeName comes from the ModelObject attribute.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "PenetrateObjectWithToolAdapter")]
	public class PenetrateObjectWithToolAdapter : ActivityData
	{
		internal PenetrateObjectWithToolAdapter(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public PenetrateObjectWithToolAdapter()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Only an attribute declared directly on this class is read. If none exists, indexing
			// the empty array throws.
			get { return ((ModelObjectAttribute[])typeof(PenetrateObjectWithToolAdapter).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Sample or other machine object containing the container to penetrate
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}

		/// <summary>
		/// Movement speed
		/// </summary>
		public ParameterAccessor<double> Speed
		{
			// The speed is a double, and this class fixes neither its unit nor its range.
			get { return new ParameterAccessor<double>(this, "Speed"); }
		}
	}
}
