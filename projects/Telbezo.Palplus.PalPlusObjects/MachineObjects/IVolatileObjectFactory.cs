/*
 * Object container and move target exposing a maximum index; IVolatileVialFactory builds on it
 * together with IVialContainer.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IVolatileObjectFactory : IMachineObjectData , IObjectContainer , IMoveTarget
	{
		#region Properties

		ParameterAccessor<int> MaxIndex { get; }

		#endregion // Properties
	}
}
