/*
 * Describes a rack as a teachable tray, teach target, obstacle and volatile-object container,
 * adding a three-point-taught flag and MaxIndex.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for racks</summary>
	public interface IRack : IMachineObjectData, IParameterContainer, IXmlSerializable, ITray, ITeachTarget, ITeachable, IObstacle, IMoveTarget, IVolatileObjectFactory, IObjectContainer
	{
        ParameterAccessor<bool> IsThreePointTaught { get; }
        /// <summary>
        /// Hides MaxIndex from IMoveTarget and IObjectContainer.
        /// </summary>
        ParameterAccessor<int> MaxIndex { get; }
	}
}
