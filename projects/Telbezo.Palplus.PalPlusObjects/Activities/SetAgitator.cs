using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Sets the speed or switches On/Off an agitator.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "SetAgitator")]
	public class SetAgitator : ActivityData
	{
		internal SetAgitator(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SetAgitator()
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
				return typeof(SetAgitator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// Speed
		/// </summary>
		public ParameterAccessor<double> Speed
		{
			get { return new ParameterAccessor<double>(this, "Speed"); }
		}
		/// <summary>
		/// The agitator to control (needs to be of type Agitator)
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Agitator
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Agitator"); }
		}
		/// <summary>
		/// Activate or deactivate the agitator
		/// </summary>
		public ParameterAccessor<bool> State
		{
			// Holds the on or off switch separately from Speed; both are set through the same
			// activity.
			get { return new ParameterAccessor<bool>(this, "State"); }
		}
		/// <summary>
		/// Internal TimerMode: Agitator on time in msec (Activity needs to be called every xx ms).
		/// </summary>
		public ParameterAccessor<double> OnTime
		{
			// OnTime and OffTime only take effect when the activity is called again at that
			// interval, as the summary says.
			get { return new ParameterAccessor<double>(this, "OnTime"); }
		}
		/// <summary>
		/// Internal TimerMode: Agitator off time in msec (Activity needs to be called every xx ms).
		/// </summary>
		public ParameterAccessor<double> OffTime
		{
			get { return new ParameterAccessor<double>(this, "OffTime"); }
		}
		/// <summary>
		/// Internal Timer, should not be controlled by the user.
		/// </summary>
		public ParameterAccessor<int> Timer
		{
			// Internal state kept between calls, stored as a parameter so it travels with the
			// activity data.
			get { return new ParameterAccessor<int>(this, "Timer"); }
		}
	}
}
