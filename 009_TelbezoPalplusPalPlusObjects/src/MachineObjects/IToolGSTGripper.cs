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
	/// Adds nothing beyond IToolGripper except a hiding Length.
	/// </summary>
	public interface IToolGSTGripper : IMachineObjectData, IToolGripper
	{		
		ParameterAccessor<double> Length { get; }
	}
}
