using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>LC injector valve type.</summary>
	public interface ILcInjectorValve : IMachineObjectData, IParameterContainer, IXmlSerializable, ITwoPositionNPortValve
	{
		// input
		ParameterAccessor<double> SwitchTime { get; }
	}
}
