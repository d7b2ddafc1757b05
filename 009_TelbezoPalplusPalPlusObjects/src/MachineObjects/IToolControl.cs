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
	/// Mounting state is an int, not a bool, so it can hold more than two states.
	/// </summary>
	public interface IToolControl : IMachineObjectData
	{
		#region Properties
		
		ParameterAccessor<bool> ToolEepromAccess { get; }
		ParameterAccessor<bool> HasSmartInterface { get; }
		ParameterAccessor<int> ToolMountingState { get; }
   
		#endregion
	}
}
