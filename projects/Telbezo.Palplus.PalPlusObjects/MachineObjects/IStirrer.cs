using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>Component interface for a generic stirrer.</summary>
    public interface IStirrer : IMachineObjectData, IParameterContainer, IXmlSerializable, IRotator, IObjectContainer, IMoveTarget
    {
        // input
        ParameterAccessor<int> MaxIndex { get; }
    }
}
