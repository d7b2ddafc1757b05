/*
 * Declares the untyped view of a parameter: its name, its description, and its value, readable as
 * an object or as a Quantity.
 */
#pragma warning disable 1591

using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
	/// <summary>
	/// Non generic interface to Parameter
	/// </summary>
	public interface IParameter
	{
		string Name { get; }
        IParameterDescription ParameterDescription { get; }
		object Value { get; set; }
        bool IsQuantity { get;  }
        Quantity QuantityValue { get; set; }
	}
}
