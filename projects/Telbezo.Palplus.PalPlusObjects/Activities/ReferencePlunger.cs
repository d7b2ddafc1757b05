using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>This activity sets the plunger reference position with an easy method.
	///         Please note that this will just not perform a physical reference. Instead, the position is set to a well retracted destination and no reference destination will be used.
	///         This is useful especially for flushing the tip after using a short plunger tip.
	/// 
	/// Activity has to be called before or together with DownToPlateContact.
	/// </para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "ReferencePlunger")]
	public class ReferencePlunger : ActivityData
	{
		internal ReferencePlunger(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ReferencePlunger()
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
				return typeof(ReferencePlunger).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// Shares its parameter name with CheckPlunger.PlungerMounted, but each activity keeps its
		/// own copy.
		/// </summary>
		public ParameterAccessor<bool> PlungerMounted
		{
			get { return new ParameterAccessor<bool>(this, "PlungerMounted"); }
		}
	}
}
