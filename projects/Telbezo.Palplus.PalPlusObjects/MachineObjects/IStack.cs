/*
 * Describes a stack with one bool parameter, DrawerSensors; it extends neither IMoveTarget nor
 * IObjectContainer.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for stacks.</summary>
	public interface IStack : IMachineObjectData, IParameterContainer, IXmlSerializable
	{
        ParameterAccessor<bool> DrawerSensors { get; }
	}
}
