/*
 * Tool teaching settings: whether to use a teaching adapter and whether one is mounted, plus the
 * redeclared Length.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolTeachingStrategy : IMachineObjectData , ITool
	{
		ParameterAccessor<bool> UseTeachingAdapter { get; }
		ParameterAccessor<bool> TeachingAdapterMounted { get; }
		ParameterAccessor<double> Length { get; }
	}
}
