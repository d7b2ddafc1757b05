// Stand-in for the data system's driver kit: a program step that runs a command.
using Dionex.Chromeleon.DDK;

namespace Dionex.Chromeleon.Symbols
{
    public interface ICommandStep : IProgramStep
    {
        ICommand Command { get; }

        /// <summary>The retention time at which the step runs.</summary>
        RetentionTime Retention { get; }

        /// <summary>The value the step gives the parameter, or null when it gives none.</summary>
        IParameterValue ParameterValue(IParameter parameter);
    }
}
