using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for a Robot Arm.</summary>
	public interface IRobotArm : IMachineObjectData, IParameterContainer, IXmlSerializable
	{
        /// <summary>Robot arm encoder values that shall be resumed before
        /// a cycle is started from the beginning to allow execution of simple recipes without explicit teaching.</summary>
        ParameterAccessor<Vector> HomePosition      { get; }
        /// <summary>Only if needed, the HomePosition is set to a default.
        /// In this case this flag is false.</summary>
        ParameterAccessor<bool> HomePositionExplicitlySet { get; }
        /// <summary>
        /// Stored as encoder values like HomePosition.
        /// </summary>
        ParameterAccessor<Vector> EjectPosition     { get; }
        /// <summary>Acceleration factor for traveling to positions of non-toolmounted objects.</summary>
        ParameterAccessor<double> AccelerationFactor { get; }
	}
}
