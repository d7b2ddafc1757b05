/*
 * Tool control state: whether tool EEPROM access and a smart interface are available, and the
 * mounting state as an integer code.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolControl : IMachineObjectData
	{
		#region Properties
		
		ParameterAccessor<bool> ToolEepromAccess { get; }
		ParameterAccessor<bool> HasSmartInterface { get; }
		ParameterAccessor<int> ToolMountingState { get; }
   
		#endregion
	}
}
