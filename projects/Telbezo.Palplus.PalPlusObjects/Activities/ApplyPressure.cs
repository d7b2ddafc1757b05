using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Afterwards the gripper is moved up to release the object.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "ApplyPressure")]
	public class ApplyPressure : ActivityData
	{
		internal ApplyPressure(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ApplyPressure()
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
				// Element [0] is read without a check, so the attribute is required.
				return typeof(ApplyPressure).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// The AirLiftManipulationDevice
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}
		/// <summary>
		/// The AirLiftManipulationDevice pressurization time after end of movement
		/// </summary>
		public ParameterAccessor<double> PressurizeTime
		{
			get { return new ParameterAccessor<double>(this, "PressurizeTime"); }
		}
		/// <summary>
		/// The penetration depth relative to the plate from where the object has been detected
		/// </summary>
		public ParameterAccessor<double> PenetrationDepth
		{
			get { return new ParameterAccessor<double>(this, "PenetrationDepth"); }
		}
		/// <summary>
		/// The parameter key must match "PenetrationSpeed" exactly.
		/// </summary>
		public ParameterAccessor<double> PenetrationSpeed
		{
			get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); }
		}
		/// <summary>
		/// The parameter key must match "LeaveObject" exactly.
		/// </summary>
		public ParameterAccessor<bool> LeaveObject
		{
			get { return new ParameterAccessor<bool>(this, "LeaveObject"); }
		}
	}
}
