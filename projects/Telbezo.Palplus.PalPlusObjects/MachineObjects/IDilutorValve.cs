/*
 * Describes a dilutor valve by its port count, its switch time and four port numbers for the tool,
 * home, current and plunger-homing positions.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Diverter valve type.</summary>
	public interface IDilutorValve : IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		// input
		ParameterAccessor<int> NumberOfPorts { get; }
		ParameterAccessor<double> SwitchTime { get; }
        /// <summary>
        /// Port numbers are plain ints; nothing here bounds them by NumberOfPorts.
        /// </summary>
        ParameterAccessor<int> ToolPositionPort { get; }
        ParameterAccessor<int> HomePositionPort { get; }
        ParameterAccessor<int> CurrentPositionPort { get; }
        ParameterAccessor<int> PlungerHomingPositionPort { get; }
	}
}
