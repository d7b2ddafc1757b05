using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for objects that force the teaching of their children.</summary>
	public interface IForceTeachChildren : IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		// input
		ParameterAccessor<string> ChildNameZeroOffsetToParent { get; }
	}
}
