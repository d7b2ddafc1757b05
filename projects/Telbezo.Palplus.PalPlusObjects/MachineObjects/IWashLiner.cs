/*
 * Wash liner: a penetrable move target that is also a wash source, exposing its maximum index.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IWashLiner  : IMachineObjectData , IPenetratable , IMoveTarget , IWashSource
	{
		#region Properties

		ParameterAccessor<int> MaxIndex { get; }

		#endregion	// Properties		
	}
}
