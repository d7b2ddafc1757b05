using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>Component interface for height, robot arm posiotions and attachment.</summary>
	public interface IAttachable : IMachineObjectData, IParameterContainer, IXmlSerializable, IMoveTarget
	{
		// input
		ParameterAccessor<double> Height { get; }
		/// <summary>
		/// Redeclares the MaxIndex already inherited from IMoveTarget; callers typed as IAttachable
		/// see this one.
		/// </summary>
		ParameterAccessor<int> MaxIndex { get; }
	}
}
