/*
 * Describes the StopSpmeAdsorb activity, which declares no parameters of its own; only its type
 * name and metadata are exposed.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>This activity stops an SPME adsorption.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "StopSpmeAdsorb")]
	public class StopSpmeAdsorb : ActivityData
	{
		internal StopSpmeAdsorb(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public StopSpmeAdsorb()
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
				// Reads the attribute on this exact type without inheritance and throws if it is
				// absent, because [0] is unchecked.
				return typeof(StopSpmeAdsorb).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}
	}
}
