/*
 * Well plate: a penetrable tray adding a maximum volume, a wipe-off offset vector and a flag
 * telling whether wipe-off is possible.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;



using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IWellPlate : IMachineObjectData , ITray, ITeachTarget, ITeachable, IObstacle, IMoveTarget, IPenetratable
	{
		#region Properties

		/// <summary>
		/// These two redeclare ITray's members and hide them; the teach, obstacle and move bases
		/// repeat ones ITray already brings.
		/// </summary>
		ParameterAccessor<bool> IsThreePointTaught { get; }

		ParameterAccessor<int> MaxIndex { get; }

		ParameterAccessor<double> MaxVolume { get; }

		ParameterAccessor<Vector> WipeOffOffset { get; }
		ParameterAccessor<bool> CanWipeOff { get; }
		#endregion	// Properties
	}  
}
