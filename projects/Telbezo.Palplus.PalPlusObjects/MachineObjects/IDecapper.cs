using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for generic decapper properties.</summary>
	public interface IDecapper : IMachineObjectData, IParameterContainer, IXmlSerializable, IObjectContainer, IMoveTarget
	{
        // input
        ParameterAccessor<int> MaxIndex { get; }
	}
}
