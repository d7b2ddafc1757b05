/*
 * A named parameter value with a settable unit string; HasUnit reports whether a unit is present.
 */
namespace Telbezo.Palplus.SampleLibrary
{
	public interface IScriptParameter
	{
        string Name { get; }
	    object Value { get; set; }
	    string Unit { get; set; }
        bool HasUnit { get; }
	}
}
