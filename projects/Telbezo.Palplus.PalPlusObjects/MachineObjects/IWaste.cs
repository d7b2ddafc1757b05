/*
 * Waste position: a penetrable move target that is also a waste target, exposing its maximum
 * index.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IWaste : IMachineObjectData , IPenetratable , IMoveTarget , IWasteTarget
	{
		#region Properties

		ParameterAccessor<int> MaxIndex { get; }

		#endregion	// Properties
	}
}
