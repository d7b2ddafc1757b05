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
	/// Teaching flags. Whether the adapter is used is kept separate from whether it is mounted.
	/// </summary>
	public interface IToolTeachingStrategy : IMachineObjectData , ITool
	{
		ParameterAccessor<bool> UseTeachingAdapter { get; }
		ParameterAccessor<bool> TeachingAdapterMounted { get; }
		ParameterAccessor<double> Length { get; }
	}
}
