using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Performs homing on certain drive object (Sensor Module) and configures if idx or axis edge is set.  </para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "HomeDrive")]
	public class HomeDrive : ActivityData
	{
		internal HomeDrive(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public HomeDrive()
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
				return typeof(HomeDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// Target sensor module
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}
		/// <summary>
		/// Activates the axis edge to idx tolerance
		/// </summary>
		public ParameterAccessor<bool> IdxToEdgeTolerance
		{
			// Same key as HomeZAxis uses, but it applies only to the target sensor module.
			get { return new ParameterAccessor<bool>(this, "IdxToEdgeTolerance"); }
		}
	}
}
