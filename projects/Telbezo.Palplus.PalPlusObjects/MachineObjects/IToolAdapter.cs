/*
 * Tool adapter that can be attached and moved to, with a height and a maximum index; it does not
 * derive from ITool.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolAdapter : IMachineObjectData , IAttachable , IMoveTarget
	{
		#region Properties

		ParameterAccessor<double> Height { get; }
		ParameterAccessor<int> MaxIndex { get; }

		#endregion	// Properties
	}
}
