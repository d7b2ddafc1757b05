using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Registers "ObstacleAvoidanceTest" under this exact type name.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "ObstacleAvoidanceTest")]
	public class ObstacleAvoidanceTest : ActivityData
	{
		internal ObstacleAvoidanceTest(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public ObstacleAvoidanceTest()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Indexing [0] throws if the attribute is removed.
			get { return ((ModelObjectAttribute[])typeof(ObstacleAvoidanceTest).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// JointPosition arm destination.  If JointMoveType is JointMoveAndAvoidObstacle, the
		/// elbow J3 value will be modified by this activity.
		/// </summary>
		public ParameterAccessor<Base.Mathematics.Vector> Destination
		{
			// A vector of joint positions. The activity may overwrite its elbow J3 component, so
			// the stored value can change after the run.
			get { return new ParameterAccessor<Base.Mathematics.Vector>(this, "Destination"); }
		}
	}
}
