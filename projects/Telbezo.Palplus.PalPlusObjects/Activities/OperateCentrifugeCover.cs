using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities 
{
	/// <summary>
	/// Raise or lower centrifuge cover.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "OperateCentrifugeCover")]
	public class OperateCentrifugeCover : ActivityData
	{
		/// <summary>
		/// Wraps existing activity data; the accessors read and write its parameters by key.
		/// </summary>
		internal OperateCentrifugeCover(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public OperateCentrifugeCover()
			: base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Indexing [0] throws if the ModelObject attribute is missing.
			get { return ((ModelObjectAttribute[])typeof(OperateCentrifugeCover).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// MachineObject reference to centrifuge object.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}

		/// <summary>
		/// If 0 cover is lowered; if 1 cover is raised
		/// </summary>
		public ParameterAccessor<int> Position
		{
			// Only 0 (lower) and 1 (raise) are described. Other values have no documented meaning
			// here.
			get { return new ParameterAccessor<int>(this, "Position"); }
		}
	}
}
