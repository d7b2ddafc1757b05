/*
 * A job builder that also exposes a method definition and a sample definition.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using Telbezo.Palplus.SampleLibrary.Implementation;

    public interface ISampleBuilder : IJobBuilder
    {
        IMethodDefinition MethodDefinition { get; }
        ISampleDefinition SampleDefinition { get; } 
    }
}
