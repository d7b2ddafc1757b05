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
	/// A container that IVolatileVialFactory combines with IVialContainer.
	/// </summary>
	public interface IVolatileObjectFactory : IMachineObjectData , IObjectContainer , IMoveTarget
	{
		#region Properties

		ParameterAccessor<int> MaxIndex { get; }

		#endregion // Properties
	}
}
