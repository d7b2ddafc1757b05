/*
 * Wraps a generic machine-object record as a typed injector description whose needle-motion and
 * tolerance settings are exposed as named parameters. The constructor is internal and takes an
 * existing MachineObjectData, so only code inside the assembly can create these wrappers. Each
 * property getter builds a new ParameterAccessor tied to this object, using a string key equal to
 * the property name. The class therefore holds no values of its own beyond what the base object
 * holds. CreateUpdateObject returns the base's update object converted back to this type.
 */
using System.Reflection;
using System.Linq.Expressions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    ///	<summary>
    ///	Contains the Injector robot's physical properties.
    ///	 - Penetrate: The injector needle penetrates to the DefNdlPentrDepth
    ///	 - PenetrationDepth: The needle can specified to penetrate to a depth in the range of min. penetration depth to max penetration depth
    ///	</summary>
	[ModelObject(ModelObjectType.MachineObject, "AGIInjectorDescription")]
	public class AGIInjector: MachineObjectData, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICopyable, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICreatable, Telbezo.Palplus.PalPlusObjects.MachineObjects.IObstacle, Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachTarget, Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachable, Telbezo.Palplus.PalPlusObjects.MachineObjects.IInjector, Telbezo.Palplus.PalPlusObjects.MachineObjects.IConditioningStation {
		public const string TypeName = "AGIInjectorDescription";
		internal AGIInjector(MachineObjectData dataObject) 
		    : base(dataObject)
		{
		}
		public AGIInjector CreateUpdateObject() 
		{ 
			// The base call yields an untyped update object, and ToModelObject converts it so
			// callers keep the injector-specific properties on the copy.
			return base.CreateUpdateObject().ToModelObject<AGIInjector>(); 
		}
		
		/// <summary>
		/// Reads the ModelObject attribute declared directly on this class, ignoring inherited
		/// ones, and casts element 0; the class declares one such attribute, so index 0 is it.
		/// </summary>
		private static ModelObjectAttribute Metadata { get { return typeof(AGIInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }
		public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
		public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
		public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
		public ParameterAccessor<double> PositionTolerance { get { return new ParameterAccessor<double>(this, "PositionTolerance"); } }
		public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
		public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
		public ParameterAccessor<double> MinNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MinNdlPenetrDepth"); } }
		public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }
	}
}
