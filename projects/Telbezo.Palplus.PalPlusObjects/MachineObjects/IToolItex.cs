/*
 * Fluid tool that can be purged; its three members repeat IToolFluid's with the same types and
 * hide them.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolItex : IMachineObjectData , IToolFluid , IPurgeable
	{
		ParameterAccessor<double> NeedleLength { get; }
		ParameterAccessor<double> Volume { get; }
		ParameterAccessor<double> Length { get; }
	}
}
