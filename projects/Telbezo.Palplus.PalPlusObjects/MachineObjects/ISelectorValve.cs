/*
 * Describes a selector valve by port count and switch time only; IDilutorValve shares these two
 * and adds port assignments.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Distributor valve type.</summary>
	public interface ISelectorValve : IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		// input
		ParameterAccessor<int> NumberOfPorts { get; }
		ParameterAccessor<double> SwitchTime { get; }
	}
}
