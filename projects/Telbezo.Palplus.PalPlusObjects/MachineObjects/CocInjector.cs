/*
 * Typed injector description over a machine-object record, carrying the same eight parameter keys
 * as AGIInjector but without the IObstacle interface. Instances are created only within the
 * assembly from an existing MachineObjectData. Each property getter returns a fresh
 * ParameterAccessor bound to this object, so reading a value twice goes through two accessor
 * objects over the same stored parameter.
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
    ///	 - Penetrate: The injector needle penetrates to the DefNdlPentrDepth
    ///	 - PenetrationDepth: The needle can specified to penetrate to a depth in the range of min. penetration depth to max penetration depth
    ///	</summary>
	[ModelObject(ModelObjectType.MachineObject, "CocInjectorDescription")]
	public class CocInjector: MachineObjectData, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICopyable, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICreatable, Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachTarget, Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachable, Telbezo.Palplus.PalPlusObjects.MachineObjects.IInjector, Telbezo.Palplus.PalPlusObjects.MachineObjects.IConditioningStation {
		public const string TypeName = "CocInjectorDescription";
		internal CocInjector(MachineObjectData dataObject) 
		    : base(dataObject)
		{
		}
		public CocInjector CreateUpdateObject() 
		{ 
			// Retypes the base update object so edits made on the copy use these injector
			// accessors.
			return base.CreateUpdateObject().ToModelObject<CocInjector>(); 
		}
		
		private static ModelObjectAttribute Metadata { get { return typeof(CocInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }
		public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
		public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
		public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
		public ParameterAccessor<double> PositionTolerance { get { return new ParameterAccessor<double>(this, "PositionTolerance"); } }
		/// <summary>
		/// Nothing in this class checks that the default depth lies between MinNdlPenetrDepth and
		/// MaxNdlPenetrDepth; the three are stored and read independently.
		/// </summary>
		public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
		public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
		public ParameterAccessor<double> MinNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MinNdlPenetrDepth"); } }
		/// <summary>
		/// MaxIndex is the only integer parameter here; the rest are doubles.
		/// </summary>
		public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }
	}
}
