/*
 * Describes a calibratable machine object, serialisable to XML, whose only own parameter is a
 * double Length.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface ICalibratable : IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		ParameterAccessor<double> Length                  { get; }
	}
}
