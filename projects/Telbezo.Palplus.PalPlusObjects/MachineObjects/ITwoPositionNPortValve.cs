/*
 * Valve with two positions and N ports, exposing only its switch time as a double.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface ITwoPositionNPortValve : IMachineObjectData
	{
		ParameterAccessor<double> SwitchTime { get; }   
	}
}
