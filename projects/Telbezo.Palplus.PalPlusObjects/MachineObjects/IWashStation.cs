/*
 * Wash station: an indexable composite that is a move target, a wash source and a waste target,
 * with a wash vial count and a maximum index.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IWashStation : IMachineObjectData , IIndexableComposite , IMoveTarget , IWashSource , IWasteTarget
	{
		#region Properties

		ParameterAccessor<int> WashVialCount { get; }
		ParameterAccessor<int> MaxIndex { get; }
	
		#endregion
	}
}
