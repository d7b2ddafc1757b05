/*
 * Gas tool, a fluid tool that can also be purged.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolGas : IMachineObjectData , IToolFluid , IPurgeable
	{
		#region Properties

		/// <summary>
		/// Redeclared from IToolFluid with the same names and types, so they hide those members.
		/// </summary>
		ParameterAccessor<double> NeedleLength { get; }
		ParameterAccessor<double> Volume { get; }
		ParameterAccessor<double> Length { get; }

		#endregion	// Properties
	}
}
