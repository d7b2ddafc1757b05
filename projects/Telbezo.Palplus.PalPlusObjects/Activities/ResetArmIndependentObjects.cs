using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Sets Homed to false for Roll, Pitch, RotatorGrip, ToolRotator, RackGrip, ToolCover, VialGripperZ, 
	/// and ToolRotator objects.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "ResetArmIndependentObjects")]
	public class ResetArmIndependentObjects : ActivityData
	{
		/// <summary>
		/// Wraps existing activity data. This activity has no parameters.
		/// </summary>
		internal ResetArmIndependentObjects(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public ResetArmIndependentObjects()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection lookup on every call; indexing [0] throws without the attribute.
			get { return ((ModelObjectAttribute[])typeof(ResetArmIndependentObjects).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}
	}
}
