using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Starts or stops an PALdaq measurement. 
	/// This activity can only be used if the PALdaq is enabled in the process settings.
	/// </para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "SetSignal")]
	public class SetSignal : ActivityData
	{
		internal SetSignal(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SetSignal()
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
				// The registered name is "SetSignal", while the summary speaks of a measurement;
				// lookups use the attribute name.
				return typeof(SetSignal).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// PALdaq
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Signal
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Signal"); }
		}
		/// <summary>
		/// Mode. 0 to stop, 1 to start.
		/// </summary>
		public ParameterAccessor<int> Mode
		{
			// Only 0 (stop) and 1 (start) are documented; other values are not documented.
			get { return new ParameterAccessor<int>(this, "Mode"); }
		}
	}
}
