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
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// MaxIndex is redeclared here and in several base interfaces; C# treats the declarations as
	/// distinct members, so an implementation must satisfy every one, usually with a single public
	/// property.
	/// </summary>
	public interface IAgitator : IMachineObjectData, IParameterContainer, IXmlSerializable, IRotator, IObjectContainer, IMoveTarget, IHomeable
	{
		ParameterAccessor<int>                      MaxIndex { get; }
	}
}
