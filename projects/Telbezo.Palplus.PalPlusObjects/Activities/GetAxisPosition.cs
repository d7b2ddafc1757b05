/*
 * Describes the GetAxisPosition activity as a typed view over ActivityData, exposing one integer
 * parameter, Axis, through a string-keyed accessor.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Gets the position of a given axis.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "GetAxisPosition")]
	public class GetAxisPosition : ActivityData
	{
		internal GetAxisPosition(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public GetAxisPosition()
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
				// Reflection runs on every call, and indexing [0] throws if the ModelObject
				// attribute is ever removed from the class.
				return typeof(GetAxisPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		public ParameterAccessor<int> Axis
		{
			// A fresh accessor is built on each read, bound to this object and the key "Axis".
			get { return new ParameterAccessor<int>(this, "Axis"); }
		}
	}
}
