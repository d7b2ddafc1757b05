/*
 * Gripper base for the gripper variants, an ITool whose Length redeclares the inherited one.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolGripper : IMachineObjectData, ITool
	{
		ParameterAccessor<double> Length { get; }
	}
}
