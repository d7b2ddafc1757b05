using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.UiHints;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.ParameterFramework.Constraints;
using Telbezo.Palplus.Base.Diagnostics;
using Telbezo.Palplus.Base.Locale;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusObjects.Locale;
using Telbezo.Palplus.Base.Reflection;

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
