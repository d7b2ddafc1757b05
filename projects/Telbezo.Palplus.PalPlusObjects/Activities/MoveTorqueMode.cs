using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>This Activity does a movement by configured steps until the configured torque current is exceeded.</para>
	/// 
	/// If the torque current is exceeded before the movement has started, the Activity will do a backwards movement of the configured step distance. If the torque current is not exceeded, the activity will stop at the configured stop position. The step size determines the resolution of the "perceivable" stop position. If the torque current is only truly exceeded at the last step actually the next step is performed and "torque exceeded" is returned.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "MoveTorqueMode")]
	public class MoveTorqueMode : ActivityData
	{
		internal MoveTorqueMode(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public MoveTorqueMode()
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
				return typeof(MoveTorqueMode).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// Specifies the axis by number as in movement commands.
		/// </summary>
		public ParameterAccessor<int> Axis
		{
			get { return new ParameterAccessor<int>(this, "Axis"); }
		}
		/// <summary>
		/// Specifies the distance for the torque mode movement.
		/// </summary>
		public ParameterAccessor<double> Distance
		{
			// Step size sets how finely the stop position can be detected. For example, a 0.5 step
			// over a Distance of 10 gives at most 20 steps.
			get { return new ParameterAccessor<double>(this, "Distance"); }
		}
		/// <summary>
		/// Specifies the motor current that needs to be reached in order to stop the axis and return "torque exceeded".
		/// </summary>
		public ParameterAccessor<double> TorqueCurrent
		{
			get { return new ParameterAccessor<double>(this, "TorqueCurrent"); }
		}
		/// <summary>
		/// Moves the axis with the specified speed.
		/// </summary>
		public ParameterAccessor<double> Speed
		{
			get { return new ParameterAccessor<double>(this, "Speed"); }
		}
		/// <summary>
		/// Specifies the timeout for torque mode after which torque mode will be left without reaching the torque current.
		/// </summary>
		public ParameterAccessor<double> Timeout
		{
			get { return new ParameterAccessor<double>(this, "Timeout"); }
		}
		/// <summary>
		/// Specifies the torque mode method. 0 = PeakDetect.
		/// </summary>
		public ParameterAccessor<int> Method
		{
			// Only 0 (PeakDetect) is documented.
			get { return new ParameterAccessor<int>(this, "Method"); }
		}
		/// <summary>
		/// Specifies the minimum sample count for the timeout method.
		/// </summary>
		public ParameterAccessor<double> SteadyImpactThreshold
		{
			get { return new ParameterAccessor<double>(this, "SteadyImpactThreshold"); }
		}
		/// <summary>
		/// Specifies the minimum level impact time.
		/// </summary>
		public ParameterAccessor<double> SteadyImpactDuration
		{
			get { return new ParameterAccessor<double>(this, "SteadyImpactDuration"); }
		}
		/// <summary>
		/// Specifies if a relative movement will be used for the torque mode movement.
		/// </summary>
		public ParameterAccessor<bool> Relative
		{
			// Decides whether Distance is read as a relative or an absolute movement.
			get { return new ParameterAccessor<bool>(this, "Relative"); }
		}
		/// <summary>
		/// Specifies the current from which positive movements will be treat as torque movements (parameter is actually overwritten while activity is executed).
		/// </summary>
		public ParameterAccessor<double> PosDirMoveCurrent
		{
			// The value is overwritten while the activity runs, so values set beforehand may not
			// last.
			get { return new ParameterAccessor<double>(this, "PosDirMoveCurrent"); }
		}
		/// <summary>
		/// Specifies the current from which negative movements will be treat as torque movements (parameter is actually overwritten while activity is executed).
		/// </summary>
		public ParameterAccessor<double> NegDirMoveCurrent
		{
			// Overwritten while the activity runs, just like PosDirMoveCurrent.
			get { return new ParameterAccessor<double>(this, "NegDirMoveCurrent"); }
		}
	}
}
