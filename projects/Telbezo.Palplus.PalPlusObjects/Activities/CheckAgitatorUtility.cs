using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Enables or checks if an agitator is enabled or disabled. The check is performed by checking, that the given speed is reached without errors.</para>
	/// 
	/// In the case that the speed is not reached an alert is raised.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "CheckAgitatorUtility")]
	public class CheckAgitatorUtility : ActivityData
	{
		internal CheckAgitatorUtility(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CheckAgitatorUtility()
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
				// The ModelObject attribute must stay on the class or this throws.
				return typeof(CheckAgitatorUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// 'Enable' or 'Disable'
		/// </summary>
		public ParameterAccessor<string> Option
		{
			// Stored as free text, so only the words named in the summary are meaningful, and
			// their spelling matters.
			get { return new ParameterAccessor<string>(this, "Option"); }
		}
		/// <summary>
		/// The agitation speed/frequency
		/// </summary>
		public ParameterAccessor<double> Speed
		{
			get { return new ParameterAccessor<double>(this, "Speed"); }
		}
		/// <summary>
		/// The agitator to control
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The key is the lowercase "machineObject".
			get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
		}
	}
}
