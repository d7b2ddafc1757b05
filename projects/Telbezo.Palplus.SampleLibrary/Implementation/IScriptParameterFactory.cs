/*
 * Parameter factory from the parameter framework, extended with the base type, qualified name and
 * unit family strings that IScriptParameterDescription also carries.
 */
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    public interface IScriptParameterFactory : IParameterFactory
    {
        string BaseType { get; set; }
        string QualifiedName { get; set; }
        string UnitFamily { get; set; }
    }
}
