/*
 * An injector that is also a volatile-object factory and an object container, with its own
 * MaxIndex redeclaration.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface ILinerInjector : IMachineObjectData, IParameterContainer, IXmlSerializable, IInjector, IPenetratable, IMoveTarget, IVolatileObjectFactory, IObjectContainer
	{
		// input
		ParameterAccessor<int> MaxIndex { get; }
	}
}
