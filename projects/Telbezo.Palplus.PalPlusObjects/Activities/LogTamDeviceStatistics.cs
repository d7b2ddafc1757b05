using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>This activity logs the current device statistics received from firmware in the run log.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "LogTamDeviceStatistics")]
	public class LogTamDeviceStatistics : ActivityData
	{
		internal LogTamDeviceStatistics(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public LogTamDeviceStatistics()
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
				return typeof(LogTamDeviceStatistics).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// The machine object
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The parameter key is the lowercase "machineObject", unlike the property name;
			// renaming either side breaks the lookup.
			get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
		}
	}
}
