// Stand-in for the data system's driver kit: a parameter of a command (its value in a program step: ICommandStep.ParameterValue).
namespace Dionex.Chromeleon.DDK
{
    public interface IParameter
    {
    }
}
