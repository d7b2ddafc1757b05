/*
 * Needle tool: an ITool with a needle length, also redeclaring and hiding ITool.Length.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolNeedle : IMachineObjectData , ITool
	{
		ParameterAccessor<double> NeedleLength { get; }
		ParameterAccessor<double> Length { get; }
	}
}
