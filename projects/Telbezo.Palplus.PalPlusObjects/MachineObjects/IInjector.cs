/*
 * Base for injectors; IConstForceInjector and ILinerInjector extend it and each redeclares
 * MaxIndex, as IInjector does over IPenetratable and IMoveTarget.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Base type of injectors.
	/// </summary>
	public interface IInjector : IMachineObjectData, IParameterContainer, IXmlSerializable, IPenetratable, IMoveTarget
	{
        ParameterAccessor<int> MaxIndex { get; }
	}
}
