using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Component interface for general washstation properties
	/// plus specific ConditioningStation behavior and abilities.
	/// </summary>
	public interface IConditioningStation : IMachineObjectData, IParameterContainer, IXmlSerializable, IPenetratable, IMoveTarget
	{
		// input
		ParameterAccessor<int> MaxIndex { get; }
	}
}
