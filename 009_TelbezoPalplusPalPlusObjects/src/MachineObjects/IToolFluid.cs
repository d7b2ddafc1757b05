using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


using Telbezo.Palplus.Base.Debugging;
using Telbezo.Palplus.Utilities.ObjectModel.Collection;
using Telbezo.Palplus.PalPlusApi.Device;
using Telbezo.Palplus.Specification;
using Telbezo.Palplus.Specification.MailBox;
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Common base for liquid, gas and other fluid tools. Length redeclares ITool.Length.
	/// </summary>
	public interface IToolFluid : IMachineObjectData , ITool
	{
		ParameterAccessor<double> NeedleLength { get; }
		ParameterAccessor<double> Volume { get; }
		ParameterAccessor<double> Length { get; }
	}
}
