/*
 * Variant of IToolLc that adds no parameters of its own; every member here redeclares an IToolLc
 * member with the same name and type and hides it.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolLcP : IMachineObjectData , IToolLc
	{
		#region Properties

		ParameterAccessor<int> BubbleFilter { get; }
		ParameterAccessor<bool> BubbleDetectorEnabled { get; }
		ParameterAccessor<double> NeedleLength { get; }
		ParameterAccessor<double> Volume { get; }
		ParameterAccessor<double> Length { get; }

		#endregion	// Properties
	}
}
