/*
 * Exposes a liquid syringe type's settings as read-only parameter accessors: syringe volume,
 * needle length, scale length, maximum penetration depth and a bottom-sense flag.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface ISyringeTypeLiquid : IMachineObjectData
	{
		ParameterAccessor<double> SyringeVolume { get; }
		ParameterAccessor<double> NeedleLength { get; }
		ParameterAccessor<double> ScaleLength { get; }
		ParameterAccessor<double> PenDepthMax { get; }
		ParameterAccessor<bool> BottomSense { get; }
	}
}
