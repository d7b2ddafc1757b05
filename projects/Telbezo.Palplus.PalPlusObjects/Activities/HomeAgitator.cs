using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Detects the neutral position of a revolving agitator.</para>
	/// 
	/// This activity is supported only for agitators that are mounted on a sensor module with a detectorDevice.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "HomeAgitator")]
	public class HomeAgitator : ActivityData
	{
		internal HomeAgitator(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public HomeAgitator()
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
				// The ModelObject attribute must be present, since element [0] is read.
				return typeof(HomeAgitator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// The target of the sieve deck, detector device, ...
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}
	}
}
