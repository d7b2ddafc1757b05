/*
 * Describes an agitator as a rotating, homeable object container and move target, adding only
 * MaxIndex, which hides the inherited MaxIndex declarations.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IAgitator : IMachineObjectData, IParameterContainer, IXmlSerializable, IRotator, IObjectContainer, IMoveTarget, IHomeable
	{
		ParameterAccessor<int>                      MaxIndex { get; }
	}
}
