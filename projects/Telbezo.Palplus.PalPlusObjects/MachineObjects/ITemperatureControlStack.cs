/*
 * Combines a stack with temperature control and adds a drawer-sensor flag.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface ITemperatureControlStack : IMachineObjectData , IStack , ITemperatureControl
	{
		#region Properties
		
		ParameterAccessor<bool> DrawerSensors { get; }
		/// <summary>
		/// These six redeclare ITemperatureControl's members with the same names and types, which
		/// hides the inherited ones; an implementing class can satisfy both declarations with one
		/// public property each.
		/// </summary>
		ParameterAccessor<double> MaxTemperature { get; }
		ParameterAccessor<double> MinTemperature { get; }
		ParameterAccessor<double> StandbyTemperature { get; }
		ParameterAccessor<double> TemperatureSetpoint { get; }
		ParameterAccessor<bool> StandbyTempControl { get; }
		ParameterAccessor<double> ActualTemperature { get; }

		#endregion
	}
}
