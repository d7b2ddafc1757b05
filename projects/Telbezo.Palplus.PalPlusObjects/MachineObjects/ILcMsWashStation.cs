/*
 * Describes an LC-MS wash station with a wash-vial count, by the same base interfaces and members
 * as IFastWashStation, so the two differ only by type.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>Component interface LcMsWashStation.</summary>
	public interface ILcMsWashStation : IMachineObjectData, IParameterContainer, IXmlSerializable, IWashStation, IIndexableComposite, IComposite, IMoveTarget, IWashSource, IWasteTarget
	{
		// input
		ParameterAccessor<int> WashVialCount { get; }
        ParameterAccessor<int> MaxIndex { get; }
	}
}
