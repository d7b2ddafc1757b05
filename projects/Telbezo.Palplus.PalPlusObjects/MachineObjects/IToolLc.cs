/*
 * Liquid tool that also serves as a wash source, adding a bubble filter setting as an integer and
 * a bubble detector enable flag.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolLc : IMachineObjectData , IToolLiquid , IWashSource
	{
		#region Properties
		ParameterAccessor<int> BubbleFilter { get; }
		ParameterAccessor<bool> BubbleDetectorEnabled { get; }
		/// <summary>
		/// Redeclared from IToolLiquid with the same types, hiding those members.
		/// </summary>
		ParameterAccessor<double> NeedleLength { get; }
		ParameterAccessor<double> Volume { get; }
		ParameterAccessor<double> Length { get; }

		#endregion	// Properties
	}
}
