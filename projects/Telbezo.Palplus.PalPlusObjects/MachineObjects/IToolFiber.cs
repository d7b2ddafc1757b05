/*
 * Fiber tool parameters on top of ITool: phase and fiber lengths, a standby position offset,
 * alignment values for the left and right heads, an integer exposure direction and whether
 * alignment is needed.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolFiber : IMachineObjectData , ITool
	{
		#region Properties

		ParameterAccessor<double> PhaseLength { get; }
		ParameterAccessor<double> FiberLength { get; }
		ParameterAccessor<double> StandbyPositionOffset { get; }
		ParameterAccessor<double> FiberAlignmentLeftHead { get; }
		ParameterAccessor<double> FiberAlignmentRightHead { get; }
		ParameterAccessor<int> FiberExposureDirection { get; }
		ParameterAccessor<bool> NeedsFiberAlignment { get; }
		/// <summary>
		/// Redeclares ITool.Length with the same type, hiding it.
		/// </summary>
		ParameterAccessor<double> Length { get; }

		#endregion	// Properties
	}
}
