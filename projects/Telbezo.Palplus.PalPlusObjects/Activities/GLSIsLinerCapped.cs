using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>GSL Activity to identify, if a liner is capped</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "GLSIsLinerCapped")]
	public class GLSIsLinerCapped : ActivityData
	{
		internal GLSIsLinerCapped(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public GLSIsLinerCapped()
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
				// The class and registered name use the "GLS" spelling, while the summary says
				// "GSL"; lookups use "GLSIsLinerCapped".
				return typeof(GLSIsLinerCapped).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// The ampule device
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}
	}
}
