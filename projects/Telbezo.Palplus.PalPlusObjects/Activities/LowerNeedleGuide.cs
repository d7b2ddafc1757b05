using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Lower the replaceable needle guide so it can be used for pipeting again</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "LowerNeedleGuide")]
	public class LowerNeedleGuide : ActivityData
	{
		internal LowerNeedleGuide(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public LowerNeedleGuide()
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
				// The ModelObject attribute is required, since element [0] is read.
				return typeof(LowerNeedleGuide).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}
	}
}
