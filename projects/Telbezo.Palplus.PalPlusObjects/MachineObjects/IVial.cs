/*
 * Vial that can be penetrated and moved to, exposing its maximum index as an integer parameter.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IVial : IMachineObjectData , IPenetratable , IMoveTarget
	{
		#region Properties

		ParameterAccessor<int> MaxIndex { get; }

		#endregion	// Properties		
	}

}
