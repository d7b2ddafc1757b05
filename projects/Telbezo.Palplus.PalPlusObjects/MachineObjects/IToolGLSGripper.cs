/*
 * GLS gripper variant; adds no parameter and only redeclares the inherited Length.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolGLSGripper : IMachineObjectData, IToolGripper
	{		
		ParameterAccessor<double> Length { get; }
	}
}
