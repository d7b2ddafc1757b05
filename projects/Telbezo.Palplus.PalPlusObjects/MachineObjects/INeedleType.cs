using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Component interface for needle types.
	/// Describes common attributes for needles
	/// </summary>
	public interface INeedleType : IMachineObjectData, IParameterContainer, IXmlSerializable
	{

        #region parameters

        // input
        ParameterAccessor<double> NeedleLength { get; }
        /// <summary>
        /// Maximum penetration depth for this needle type, checked against the needle's length.
        /// </summary>
        ParameterAccessor<double> PenDepthMax { get; }
        /// <summary>
        /// When true, the needle senses the bottom of the vial before it stops.
        /// </summary>
        ParameterAccessor<bool> BottomSense { get; }
	    #endregion parameters
	}
}
