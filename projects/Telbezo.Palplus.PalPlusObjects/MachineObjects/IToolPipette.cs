/*
 * Pipette tool: an ITool with a volume, also redeclaring and hiding ITool.Length.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolPipette : IMachineObjectData , ITool
	{
		ParameterAccessor<double> Volume { get; }
		ParameterAccessor<double> Length { get; }
	}
}
