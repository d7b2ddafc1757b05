/*
 * Gas bench tool with an integer needle mode; Length redeclares and hides ITool.Length.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolTMOGasbench : IMachineObjectData , ITool
	{
		ParameterAccessor<int> NeedleMode { get; }
		ParameterAccessor<double> Length { get; }
	}
}
