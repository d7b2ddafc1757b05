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
	/// Attachable like IToolAdapter, with the same two members.
	/// </summary>
	public interface IVolatileObject : IMachineObjectData , IAttachable , IMoveTarget
	{
		#region Properties

		ParameterAccessor<double> Height { get; }
		ParameterAccessor<int> MaxIndex { get; }

		#endregion	// Properties
	}
}
