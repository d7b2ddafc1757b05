using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Homes all Z axes of the arms to detect the position of the arm.
	/// For safety reasons, a scrape might be rejected if the arm is at a high position. 
	/// </para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "HomeZAxis")]
	public class HomeZAxis : ActivityData
	{
		internal HomeZAxis(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public HomeZAxis()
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
				// Reads the ModelObject attribute; element [0] must exist or this throws.
				return typeof(HomeZAxis).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// Activates the axis edge to idx tolerance
		/// </summary>
		public ParameterAccessor<bool> IdxToEdgeTolerance
		{
			// Same parameter name as HomeDrive.IdxToEdgeTolerance, but stored on this activity's
			// own data.
			get { return new ParameterAccessor<bool>(this, "IdxToEdgeTolerance"); }
		}
	}
}
