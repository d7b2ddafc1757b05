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
	/// NeedleMode is an int code.
	/// </summary>
	public interface IToolTMOGasbench : IMachineObjectData , ITool
	{
		ParameterAccessor<int> NeedleMode { get; }
		ParameterAccessor<double> Length { get; }
	}
}
