using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.UiHints;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.ParameterFramework.Constraints;
using Telbezo.Palplus.Base.Diagnostics;
using Telbezo.Palplus.Base.Locale;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusObjects.Locale;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Base type of all objects that respond to the "move" command.
	/// </summary>
	public interface IMoveTarget : IMachineObjectData, IParameterContainer, IXmlSerializable
	{
        //output
        ParameterAccessor<int> MaxIndex { get; }
	}
}
