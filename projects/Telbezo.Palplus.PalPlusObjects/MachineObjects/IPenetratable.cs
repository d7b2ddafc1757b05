using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Base type of objects that can be penetrated with a needle.
	/// </summary>
	public interface IPenetratable : IMachineObjectData, IParameterContainer, IXmlSerializable, IMoveTarget
	{
        // input
		ParameterAccessor<int> MaxIndex { get; }
    }
}
