using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Since PlatformSDK version 5: Gets or sets a specific liquid class.</para>
	/// 
	/// This is required in every case, when a certain liquid class sharing the same syringe within a liquid class group should be used.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "UseLiquidClass")]
	public class UseLiquidClass : ActivityData
	{
		internal UseLiquidClass(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public UseLiquidClass()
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
				// The ModelObject attribute must exist, since element [0] is read.
				return typeof(UseLiquidClass).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// The liquid class to use
		/// </summary>
		public ParameterAccessor<MachineObjectReference> LiquidClass
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "LiquidClass"); }
		}
		/// <summary>
		/// Excludes/includes the used LiquidClass in/from the MultiDispenseDetection
		/// </summary>
		public ParameterAccessor<bool> MultiDispense
		{
			// Chooses whether the chosen liquid class takes part in multi-dispense detection.
			get { return new ParameterAccessor<bool>(this, "MultiDispense"); }
		}
	}
}
