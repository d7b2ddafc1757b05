/*
 * Describes a linear pal drive, which is also an axis, by upper and lower limits, axis length and
 * a flag named CheckAxisLimit.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for pal drives.</summary>
	public interface IPalDriveLinear : IMachineObjectData, IParameterContainer, IXmlSerializable, IPalDrive, IAxis
	{

        // parameters

        ParameterAccessor<double> UpperAxisLimit {get;}
        ParameterAccessor<double> LowerAxisLimit {get;}
        ParameterAccessor<double> AxisLength {get;}
        /// <summary>
        /// IPlunger hides all four of these with new members.
        /// </summary>
        ParameterAccessor<bool> CheckAxisLimit { get; }
	}
}
