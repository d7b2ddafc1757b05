/*
 * Result of one executed activity: it links back to the activity, carries any runtime error, and
 * exposes output values by parameter name, together with the executed parameter values and an
 * execution log.
 */
using Telbezo.Palplus.Integration.Driver.Exceptions;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Direct
{
    public interface IActivityResult
    {
        string ActivityName { get; }
        IActivity Activity { get; }

        bool HasRuntimeError { get; }
        DriverActivityRuntimeError RuntimeError { get; }

        IEnumerable<string> ParameterNames { get; }
        bool HasOutput { get; }

        object ReturnValue { get; }

        object GetValue(string parameterName);
        T GetValue<T>(string parameterName);
        IParameterDefinitionContainer Definition { get; }
        string GetExecutionLog();
        IParameterCollection GetExecutedParameterValues();
    }
}
