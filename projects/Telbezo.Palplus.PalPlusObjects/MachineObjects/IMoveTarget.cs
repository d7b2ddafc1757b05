using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Base type of all objects that respond to the "move" command.
	/// </summary>
	public interface IMoveTarget : IMachineObjectData, IParameterContainer, IXmlSerializable
	{
        //output
        ParameterAccessor<int> MaxIndex { get; }
	}
}
