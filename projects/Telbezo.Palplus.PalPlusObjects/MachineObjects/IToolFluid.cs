/*
 * Fluid tool, an ITool with needle length and volume; Length redeclares and hides ITool.Length.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolFluid : IMachineObjectData , ITool
	{
		ParameterAccessor<double> NeedleLength { get; }
		ParameterAccessor<double> Volume { get; }
		ParameterAccessor<double> Length { get; }
	}
}
