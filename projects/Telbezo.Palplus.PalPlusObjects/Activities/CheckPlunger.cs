using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Checks whether a plunger from a column-like tip without useful plunger position information is mounted on the plunger of the syringe.
	/// </para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "CheckPlunger")]
	public class CheckPlunger : ActivityData
	{
		internal CheckPlunger(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CheckPlunger()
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
				return typeof(CheckPlunger).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// True if plunger mounted
		/// </summary>
		public ParameterAccessor<bool> PlungerMounted
		{
			get { return new ParameterAccessor<bool>(this, "PlungerMounted"); }
		}
		/// <summary>
		/// True if coupling got compressed
		/// </summary>
		public ParameterAccessor<bool> TCouplingCompressed
		{
			// Reports whether the coupling was compressed during the check.
			get { return new ParameterAccessor<bool>(this, "TCouplingCompressed"); }
		}
	}
}
