// Stand-in for the data system's driver kit: a program step that runs a command with parameter values.
using System.Collections.Generic;
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class CommandStep : ICommandStep
    {
        private readonly IDictionary<IParameter, IParameterValue> m_Values;

        /// <param name="values">The values the step gives the command's parameters (from <see cref="ICommand.FindParameter"/>); null for none.</param>
        public CommandStep(ICommand command, RetentionTime retention, IDictionary<IParameter, IParameterValue> values)
        {
            Command = command;
            Retention = retention;
            m_Values = values ?? new Dictionary<IParameter, IParameterValue>();
        }

        public ICommand Command { get; }

        public RetentionTime Retention { get; }

        public IParameterValue ParameterValue(IParameter parameter)
        {
            IParameterValue value = null;
            if (parameter != null)
            {
                m_Values.TryGetValue(parameter, out value);
            }
            return value;
        }
    }
}
