/*
 * Base tool contract, exposing only the tool's length as a double parameter.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface ITool : IMachineObjectData
	{
		ParameterAccessor<double> Length { get; }
	}
}
