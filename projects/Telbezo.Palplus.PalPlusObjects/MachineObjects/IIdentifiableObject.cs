using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for identifiable objects.</summary>
	public interface IIdentifiableObject : IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		// input
		ParameterAccessor<bool> ShowLocation { get; }
	}
}
