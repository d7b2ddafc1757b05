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
	/// Component interface for constant force injectors.
	/// </summary>
	public interface IConstForceInjector : IMachineObjectData, IParameterContainer, IXmlSerializable, IInjector, IPenetratable, IMoveTarget
	{
        // input
        ParameterAccessor<int> MaxIndex { get; }
	}
}
