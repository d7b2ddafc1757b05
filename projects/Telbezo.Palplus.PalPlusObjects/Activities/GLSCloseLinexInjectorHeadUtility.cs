/*
 * Typed view of an activity whose only parameter is a machine object reference, exposed as
 * MachineObject. TypeName is read from the class's ModelObject attribute through reflection.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities 
{
	[ModelObject(ModelObjectType.Activity, "GLSCloseLinexInjectorHeadUtility")]
	public class GLSCloseLinexInjectorHeadUtility : ActivityData 
	{
		internal GLSCloseLinexInjectorHeadUtility(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public GLSCloseLinexInjectorHeadUtility()
			: base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			get { return ((ModelObjectAttribute[])typeof(GLSCloseLinexInjectorHeadUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Containing utility object.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The key is "machineObject" with a lowercase m, unlike the property name. Renaming
			// the property leaves the key as it is, and changing the key changes which parameter
			// is read.
			get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
		}
	}
}
