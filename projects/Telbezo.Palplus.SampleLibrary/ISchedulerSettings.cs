/*
 * Settings of a scheduler. All of them are read-write except ScriptSyntaxVersion and
 * MaximumScriptSize, which are read-only.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.SampleLibrary
{
	public interface ISchedulerSettings 
	{
		int BufferTime { get; set; }
        /// <summary>
        /// SchedulerAccessMode has alias names, so a value set as SingleCd reads back equal to
        /// Exclusive, and SingleCdAndRobot reads back equal to Shared.
        /// </summary>
        SchedulerAccessMode AccessMode { get; set; }
        bool ResetRobotWhenGoingIdle { get; set; }
        bool AutomaticResetOnAbort { get; set; }
        bool AutomaticResetOnError { get; set; }
	    /// <summary>
	    /// This property is named ErrorReactionMode but has type ErrorReaction.
	    /// ISampleContext.GetErrorReactionStrategy returns a type that is itself named
	    /// ErrorReactionMode.
	    /// </summary>
	    ErrorReaction ErrorReactionMode { get; set; }
	    string ScriptSyntaxVersion { get; }
        long MaximumScriptSize { get; }
	    bool EnableDebugInExecutionLog { get; set; }

	    bool DisableTerminalStopDuringRun { get; set; }
    }
}
