/*
 * Arrow tool, a fiber tool that adds no parameter of its own.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolArrow : IMachineObjectData , IToolFiber
	{
		#region Properties

		/// <summary>
		/// Each property here redeclares the IToolFiber member of the same name and type and hides
		/// it, and Length also hides ITool.Length; an implementation can back all these
		/// declarations with one public property.
		/// </summary>
		ParameterAccessor<double> PhaseLength { get; }
		ParameterAccessor<double> FiberLength { get; }
		ParameterAccessor<double> StandbyPositionOffset { get; }
		ParameterAccessor<double> FiberAlignmentLeftHead { get; }
		ParameterAccessor<double> FiberAlignmentRightHead { get; }
		ParameterAccessor<int> FiberExposureDirection { get; }
		ParameterAccessor<bool> NeedsFiberAlignment { get; }
		ParameterAccessor<double> Length { get; }

		#endregion	// Properties
	}
}
