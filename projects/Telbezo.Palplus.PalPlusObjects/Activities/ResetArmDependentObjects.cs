using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Sets all arm dependent objects temporarily to the current state of the arm.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "ResetArmDependentObjects")]
	public class ResetArmDependentObjects : ActivityData
	{
		internal ResetArmDependentObjects(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ResetArmDependentObjects()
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
				// Element [0] is read without a check, so the ModelObject attribute is required.
				return typeof(ResetArmDependentObjects).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}
	}
}
