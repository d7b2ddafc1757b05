using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Registers "FillingStrokes". One stroke is one aspirate followed by one dispense.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "FillingStrokes")]
	public class FillingStrokes : ActivityData
	{
		internal FillingStrokes(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public FillingStrokes()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Indexing [0] throws if the attribute is missing.
			get { return ((ModelObjectAttribute[])typeof(FillingStrokes).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Volume to aspirate and dispense
		/// </summary>
		public ParameterAccessor<double> Volume
		{
			// The same volume is moved in each cycle. For example, Volume 10 with Count 3 moves 10
			// in and out three times.
			get { return new ParameterAccessor<double>(this, "Volume"); }
		}

		/// <summary>
		/// Flow rate for aspiration
		/// </summary>
		public ParameterAccessor<double> AspirateFlowRate
		{
			// Aspirate and dispense have separate rates so that each direction can be tuned.
			get { return new ParameterAccessor<double>(this, "AspirateFlowRate"); }
		}

		/// <summary>
		/// Flow rate for dispensing
		/// </summary>
		public ParameterAccessor<double> DispenseFlowRate
		{
			get { return new ParameterAccessor<double>(this, "DispenseFlowRate"); }
		}

		/// <summary>
		/// Delay for pull-up waveform
		/// </summary>
		public ParameterAccessor<double> PullupDelay
		{
			// The delay is tied to the pull-up step.
			get { return new ParameterAccessor<double>(this, "PullupDelay"); }
		}

		/// <summary>
		/// Delay for dispense waveform
		/// </summary>
		public ParameterAccessor<double> DispenseDelay
		{
			get { return new ParameterAccessor<double>(this, "DispenseDelay"); }
		}

		/// <summary>
		/// Number of aspiration and dispensing cycles to perform
		/// </summary>
		public ParameterAccessor<int> Count
		{
			// Sets how many times the aspirate and dispense pair repeats.
			get { return new ParameterAccessor<int>(this, "Count"); }
		}
	}
}
