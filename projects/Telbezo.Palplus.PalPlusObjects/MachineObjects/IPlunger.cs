/*
 * A syringe plunger, seen as a linear drive and axis.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Syringe plunger type.</summary>
	public interface IPlunger : IMachineObjectData, IParameterContainer, IXmlSerializable, IPalDriveLinear, IPalDrive, IAxis
	{
        /// <summary>
        /// new hides the same-named IPalDriveLinear members: an IPlunger reference reaches these,
        /// an IPalDriveLinear reference reaches the base ones, and one public property can
        /// implement both.
        /// </summary>
        new ParameterAccessor<double> UpperAxisLimit { get; }
        new ParameterAccessor<double> LowerAxisLimit { get; }
        new ParameterAccessor<double> AxisLength { get; }
        new ParameterAccessor<bool> CheckAxisLimit { get; }
	}
}
