using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Component interface for syringe objects.
	/// Describes common attributes for syringes
	/// </summary>
	public interface ISyringeTypeDilutor : IMachineObjectData, IParameterContainer, IXmlSerializable
	{

        #region parameters

        // input
        ParameterAccessor<double> SyringeVolume { get; }
        /// <summary>
        /// Scale length together with SyringeVolume sets the volume per unit of plunger travel, for
        /// example 100 units over a 50 mm scale gives 2 units per mm.
        /// </summary>
        ParameterAccessor<double> ScaleLength { get; }

	    #endregion parameters
	}
}
