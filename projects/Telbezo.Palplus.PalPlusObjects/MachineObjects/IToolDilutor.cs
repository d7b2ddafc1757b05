/*
 * Dilutor tool, a needle tool that adds a transfer-tube volume.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolDilutor : IMachineObjectData , IToolNeedle
	{
		#region Properties

		ParameterAccessor<double> TransferTubeVolume { get; }

		/// <summary>
		/// These redeclare IToolNeedle's members with the same types and hide them.
		/// </summary>
		ParameterAccessor<double> NeedleLength { get; }
		ParameterAccessor<double> Length { get; }

		#endregion	// Properties
	}
}
