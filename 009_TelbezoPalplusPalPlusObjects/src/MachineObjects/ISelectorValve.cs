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
using Telbezo.Palplus.Base.SystemExtensions.Collections;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Distributor valve type.</summary>
	public interface ISelectorValve : IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		// input
		ParameterAccessor<int> NumberOfPorts { get; }
		/// <summary>
		/// Same shape as IDilutorValve without its position ports.
		/// </summary>
		ParameterAccessor<double> SwitchTime { get; }
	}
}
