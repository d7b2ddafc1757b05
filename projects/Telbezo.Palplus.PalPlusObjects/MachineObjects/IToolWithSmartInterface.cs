/*
 * Tool with a smart interface, telling whether its needle can be exchanged; Length redeclares and
 * hides ITool.Length.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolWithSmartInterface : IMachineObjectData , ITool
	{
		ParameterAccessor<bool> IsNeedleExchangeable { get; }
		ParameterAccessor<double> Length { get; }
	}
}
