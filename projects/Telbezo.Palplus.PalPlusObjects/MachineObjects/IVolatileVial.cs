/*
 * Vial that is also a volatile object.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IVolatileVial : IMachineObjectData , IVolatileObject , IVial
	{
		#region Properties

		/// <summary>
		/// MaxIndex comes from both IVolatileObject and IVial; redeclaring it here hides both so
		/// access through this interface is not ambiguous.
		/// </summary>
		ParameterAccessor<double> Height { get; }
		ParameterAccessor<int> MaxIndex { get; }

		#endregion	// Properties
	}
}
