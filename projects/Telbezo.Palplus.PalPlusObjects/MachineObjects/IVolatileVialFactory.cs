/*
 * Vial factory, combining a volatile object factory with a vial container.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IVolatileVialFactory : IMachineObjectData , IVolatileObjectFactory , IVialContainer
	{
		#region Properties

		/// <summary>
		/// Both bases declare MaxIndex; this redeclaration hides them so the name is not ambiguous
		/// here.
		/// </summary>
		ParameterAccessor<int> MaxIndex { get; }

		#endregion	// Properties
	}
}
