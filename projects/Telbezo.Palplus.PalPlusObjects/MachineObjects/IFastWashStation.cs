/*
 * Describes a fast wash station as an indexable composite, wash source, waste target and move
 * target with a wash-vial count; ILcMsWashStation declares the same bases and members.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>Component interface FastWashStation.</summary>
    public interface IFastWashStation : IMachineObjectData, IParameterContainer, IXmlSerializable, IWashStation, IIndexableComposite, IComposite, IMoveTarget, IWashSource, IWasteTarget
    {
        // input
        ParameterAccessor<int> WashVialCount { get; }
        ParameterAccessor<int> MaxIndex { get; }
    }
}
