/*
 * Adds unit family, qualified name and base type strings to a parameter description from the
 * parameter framework.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.SampleLibrary.Implementation;
    using Telbezo.Palplus.Base.ParameterFramework;

    /// <summary>
    /// IScriptParameterFactory carries the same three string properties.
    /// </summary>
    public interface IScriptParameterDescription : IParameterDescription
    {
        string UnitFamily { get; set; }
	    string QualifiedName { get; set; }
        string BaseType { get; set; }
    }
   
}
