/*
 * Typed wrapper for a change-station machine object that adds no parameters of its own; its role
 * comes from the interfaces it implements and the ModelObject attribute naming its description
 * type. Like the other wrappers it is built internally from existing MachineObjectData.
 * CreateUpdateObject returns the base update object retyped as ChangeStation.
 */
using System.Reflection;
using System.Linq.Expressions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "ChangeStationDescription")]
	public class ChangeStation: MachineObjectData, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICopyable, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICreatable, Telbezo.Palplus.PalPlusObjects.MachineObjects.IUnique, Telbezo.Palplus.PalPlusObjects.MachineObjects.IObstacle, Telbezo.Palplus.PalPlusObjects.MachineObjects.IParkStation, Telbezo.Palplus.PalPlusObjects.MachineObjects.IComposite {
		public const string TypeName = "ChangeStationDescription";
		internal ChangeStation(MachineObjectData dataObject) 
		    : base(dataObject)
		{
		}
		public ChangeStation CreateUpdateObject() 
		{ 
			return base.CreateUpdateObject().ToModelObject<ChangeStation>(); 
		}
		
		private static ModelObjectAttribute Metadata { get { return typeof(ChangeStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }
	}
}
