using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>This Activity opens the magnetic gripper so that a magnetic adapter falls into the appropriate target position. A magnetic adapter must be grabbed and positioned correctly in order to insert it into the target position. Afterwards the gripper has to be retracted from the adapter. The magnetising time to open the gripper as well as the retraction distance can be configured.
	/// 
	/// This action reduces the point of weakest magnetism if the robot has only retracted the gripper upwards. Please add a X-, Y- or Z movement before using this action to reduce the force that is needed to open the gripper with magnetic adapter.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "GSTSetReleaseObject")]
	public class GSTSetReleaseObject : ActivityData
	{
		internal GSTSetReleaseObject(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public GSTSetReleaseObject()
		{
		}

		/// <summary>
		/// Class type name
		/// </summary>
		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Element [0] is read without a check, so the attribute must exist.
				return typeof(GSTSetReleaseObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// TRUE to get released, FALSE to pick job
		/// </summary>
		public ParameterAccessor<bool> Reset
		{
			// True releases the object; false sets it up for a pick job.
			get { return new ParameterAccessor<bool>(this, "Reset"); }
		}
		/// <summary>
		/// The distance to move the pipette tip upwards to prevent the adapter from being dragged back into the open gripper.
		/// </summary>
		public ParameterAccessor<double> RetractDistanceAfter
		{
			// Keeps the adapter from being pulled back into the open gripper after release.
			get { return new ParameterAccessor<double>(this, "RetractDistanceAfter"); }
		}
		/// <summary>
		/// The time waited after releasing the gripper.
		/// </summary>
		public ParameterAccessor<double> MagnetDelay
		{
			get { return new ParameterAccessor<double>(this, "MagnetDelay"); }
		}
	}
}
