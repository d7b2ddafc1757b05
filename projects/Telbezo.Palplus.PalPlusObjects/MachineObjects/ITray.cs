/*
 * Tray that can be taught, moved to and treated as an obstacle, exposing whether it was taught
 * with three points and its maximum index.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface ITray : IMachineObjectData , ITeachTarget , ITeachable , IObstacle , IMoveTarget
	{
		#region Properties

		ParameterAccessor<bool> IsThreePointTaught { get; }
		ParameterAccessor<int> MaxIndex { get; }

		#endregion
	}
}
