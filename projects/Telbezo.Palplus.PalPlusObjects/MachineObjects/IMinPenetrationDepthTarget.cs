using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for IMinPenetrationDepthTarget.</summary>
	public interface IMinPenetrationDepthTarget : IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		/// <summary>The minimum needle penetration depth [mm] for this object.</summary>
		ParameterAccessor<double> MinNdlPenetrDepth { get; }
    }
}
