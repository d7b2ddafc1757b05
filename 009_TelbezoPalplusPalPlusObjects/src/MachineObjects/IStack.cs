using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.UiHints;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.ParameterFramework.Constraints;
using Telbezo.Palplus.Base.Diagnostics;
using Telbezo.Palplus.Base.Locale;
using Telbezo.Palplus.Base.Reflection;
using Telbezo.Palplus.Base.SystemExtensions.Collections;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusObjects.Locale;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for stacks.</summary>
	public interface IStack : IMachineObjectData, IParameterContainer, IXmlSerializable
	{
        /// <summary>
        /// When true the stack's drawers report their state through sensors.
        /// </summary>
        ParameterAccessor<bool> DrawerSensors { get; }
	}
}
