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
	/// Root interface for tools. Derived tool interfaces redeclare Length, which hides this one.
	/// </summary>
	public interface ITool : IMachineObjectData
	{
		ParameterAccessor<double> Length { get; }
	}
}
