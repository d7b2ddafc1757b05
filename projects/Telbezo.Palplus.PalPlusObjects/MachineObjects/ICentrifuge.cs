/*
 * Describes a centrifuge as a rotating object container and move target that reports speed,
 * g-force and rotor temperature and redeclares MaxIndex.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for specific centrifuge properties.</summary>
	public interface ICentrifuge : IMachineObjectData, IParameterContainer, IXmlSerializable, IObjectContainer, IMoveTarget, IRotator
	{
		// output
	    ParameterAccessor<double> ActualSpeed { get; }

        /// <summary>
        /// An int, unlike its double neighbours, so the g-force has no fraction.
        /// </summary>
        ParameterAccessor<int> ActualGForce { get; }

        ParameterAccessor<double> ActualRotorTemperature { get; }

        // input
        ParameterAccessor<int> MaxIndex { get; }
	}
}
