using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that contain other objects.</summary>
	public interface IObjectContainer : IMachineObjectData, IParameterContainer, IXmlSerializable, IMoveTarget
	{
        //output
        ParameterAccessor<int> MaxIndex { get; }
	}
}
