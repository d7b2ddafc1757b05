using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Component interface for constant force injectors.
	/// </summary>
	public interface IConstForceInjector : IMachineObjectData, IParameterContainer, IXmlSerializable, IInjector, IPenetratable, IMoveTarget
	{
        // input
        ParameterAccessor<int> MaxIndex { get; }
	}
}
