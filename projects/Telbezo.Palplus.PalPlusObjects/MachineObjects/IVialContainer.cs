/*
 * Container of vials that is also a move target, exposing its maximum index as an integer.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IVialContainer : IMachineObjectData , IObjectContainer , IMoveTarget
	{
		#region Properties
		ParameterAccessor<int> MaxIndex { get; }

		#endregion	// Properties
	}
}
