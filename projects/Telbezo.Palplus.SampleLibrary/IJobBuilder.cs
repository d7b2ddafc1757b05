namespace Telbezo.Palplus.SampleLibrary
{
    public interface IJobBuilder
    {
        IScriptDefinition ScriptDefinition { get; }

        /// <summary>
        /// Creates an executable sample from the given scriptDefinition in this
        /// job builder.
        /// </summary>
        /// <param name="jobId">The jobId for the created sample.</param>
        /// <param name="displayName">The display name of the sample.</param>
        /// <returns>An executable sample generated from the ScriptDefinition definition in this job.</returns>
        ISample Create(string jobId, string displayName);
    }
}
