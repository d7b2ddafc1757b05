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
	/// <summary>LC injector valve type.</summary>
	public interface ILcInjectorValve : IMachineObjectData, IParameterContainer, IXmlSerializable, ITwoPositionNPortValve
	{
		// input
		ParameterAccessor<double> SwitchTime { get; }
	}
}
