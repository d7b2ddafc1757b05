/*
 * Attachable, movable object with a height and a maximum index; IToolAdapter declares the same
 * bases and members.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IVolatileObject : IMachineObjectData , IAttachable , IMoveTarget
	{
		#region Properties

		ParameterAccessor<double> Height { get; }
		ParameterAccessor<int> MaxIndex { get; }

		#endregion	// Properties
	}
}
