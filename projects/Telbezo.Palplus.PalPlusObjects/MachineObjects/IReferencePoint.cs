/*
 * Holds teaching reference vectors for a point, one general and one for the right arm, plus an
 * integer id.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for teaching reference points.</summary>
	public interface IReferencePoint : IMachineObjectData, IParameterContainer, IXmlSerializable
	{

        #region parameters

        // input
        ParameterAccessor<Vector> TeachingReference { get; }
        /// <summary>
        /// Separate from TeachingReference, so the two vectors can differ.
        /// </summary>
        ParameterAccessor<Vector> TeachingReferenceRightArm { get; }
	    ParameterAccessor<int> ReferencePointId { get; } //pal v4 to v5 compatibility
	    #endregion parameters
	}
}
