using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>Component interface for generic capper properties.</summary>
    public interface ICapper : IMachineObjectData, IParameterContainer, IXmlSerializable, IObjectContainer, IMoveTarget
	{
        // input
         ParameterAccessor<int> MaxIndex { get; }
	}
}
