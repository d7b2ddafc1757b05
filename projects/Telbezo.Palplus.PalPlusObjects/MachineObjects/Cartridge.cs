/*
 * Typed view over a machine-object record for a cartridge, exposing its geometry, needle and
 * penetration settings as named parameters. An instance is built only inside the assembly from an
 * existing MachineObjectData. Every property getter then returns a new ParameterAccessor bound to
 * this object, with a key equal to the property name. Many keys repeat those on CartridgeType, but
 * each accessor here reads this cartridge's own record.
 */
using System.Reflection;
using System.Linq.Expressions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "CartridgeDescription")]
	public class Cartridge: MachineObjectData, Telbezo.Palplus.PalPlusObjects.MachineObjects.IVolatileObject, Telbezo.Palplus.PalPlusObjects.MachineObjects.IAttachable, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICartridge, Telbezo.Palplus.PalPlusObjects.MachineObjects.IRackItem {
		/// <summary>
		/// Same string as the ModelObject attribute on the class.
		/// </summary>
		public const string TypeName = "CartridgeDescription";
		internal Cartridge(MachineObjectData dataObject) 
		    : base(dataObject)
		{
		}
		public Cartridge CreateUpdateObject() 
		{ 
			// Converts the base update object back to Cartridge so the typed accessors stay
			// available on it.
			return base.CreateUpdateObject().ToModelObject<Cartridge>(); 
		}
		
		private static ModelObjectAttribute Metadata { get { return typeof(Cartridge).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }
		public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }
		public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }
		public ParameterAccessor<double> MaxUpperAdditionalHeight { get { return new ParameterAccessor<double>(this, "MaxUpperAdditionalHeight"); } }
		public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }
		public ParameterAccessor<double> NeedleLength { get { return new ParameterAccessor<double>(this, "NeedleLength"); } }
		public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }
		public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
		public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
		public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
		public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
		public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
		/// <summary>
		/// Unlike the numeric settings above, this parameter holds a MachineObjectReference, which
		/// links to a separate machine object rather than carrying its values.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> CartridgeType { get { return new ParameterAccessor<MachineObjectReference>(this, "CartridgeType"); } }
	}
}
