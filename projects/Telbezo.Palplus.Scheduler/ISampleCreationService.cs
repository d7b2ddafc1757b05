using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;

namespace Telbezo.Palplus.Scheduler
{

    /// <summary>
    /// Builds procedures, methods and samples from scripts and validates them. Each overload that
    /// takes a client id is gated by the lock.
    /// </summary>
    public interface ISampleCreationService : IService
    {
        /// <summary>
        /// Creates an procedure from the script file content and the entry point
        /// </summary>
        /// <param name="procedureEntryPoint">The procedure entry point.</param>
        /// <param name="procedureScript">The procedure script.</param>
        /// <returns>An <see cref="IProcedure"/> that can be used to be executed in the sample</returns>
        IProcedure CreateProcedure(string procedureEntryPoint, string procedureScript);

        /// <summary>
        ///  Creates a procedure from multiple other procedures
        /// </summary>
        /// <param name="enclosingProcedureName">Name of the enclosing procedure.</param>
        /// <param name="enclosingProcedureParameters">User input parameters.</param>
        /// <param name="subProceduresParameterValues">Static parameter values.</param>
        /// <param name="returnValueTypes">The return value types.</param>
        /// <param name="subProcedures">The sub procedures.</param>
        /// <returns>An <see cref="IProcedure"/> that can be used to be executed in the sample</returns>
        IProcedure CreateProcedureFromSubprocedures(
            string enclosingProcedureName, 
            IEnumerable<IParameterDescription> enclosingProcedureParameters, 
            IEnumerable<IDictionary<string,object>> subProceduresParameterValues,
            IEnumerable<ScriptReturnValueType> returnValueTypes,
            IEnumerable<IProcedure> subProcedures);

        /// <summary>
        /// Creates an method from the script file content and the entry point
        /// </summary>
        /// <param name="methodEntryPoint">The method entry point.</param>
        /// <param name="methodScript">The script of the method as string.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="methodEntryPoint"/>  or <paramref name="methodScript"/>is <c>null</c></exception>
        /// <exception cref="ArgumentException">If <paramref name="methodEntryPoint"/>  or <paramref name="methodScript"/> is an empty string</exception>
        /// <returns>An <see cref="IMethod"/> that can be used to be executed in the sample</returns>
        IMethod CreateMethod(string methodEntryPoint, string methodScript);

        /// <summary>
        /// Creates an method from the script.
        /// </summary>
        /// <param name="methodEntryPoint">The method entry point.</param>
        /// <param name="sampleListParameters">The parameters.</param>
        /// <param name="methodParameterValues">The parameters with values.</param>
        /// <param name="returnValueType"> The value the method should be returned </param>
        /// <param name="procedure">The enclosing procedure.</param>
        /// <returns>An <see cref="IMethod"/> that can be used to be executed in the sample</returns>
        IMethod CreateMethod(
            string methodEntryPoint, 
            IEnumerable<IParameterDescription> sampleListParameters, 
            IDictionary<string, object> methodParameterValues,
            ScriptReturnValueType returnValueType,
            IProcedure procedure);

        /// <summary>
        ///     Creates a sample based on the job in the jobbuilder.
        /// </summary>
        /// <param name="jobBuilder">The job builder, that contains the jobs of the sample.</param>
        /// <param name="jobId">The job id from the jobbuilder.</param>
        /// <param name="displayName">The name of the sample</param>
        /// <returns> A new sample to executed</returns>
        ISample CreateSample(IJobBuilder jobBuilder, string jobId, string displayName);

        /// <summary>
        /// Validates the sample.
        /// </summary>
        /// <param name="clientId">The client id from the client, that request this method.</param>
        /// <param name="sampleToValidate">The sample to validate.</param>
        /// <returns>Returns true, if the sample is valid</returns>
        /// <exception cref="SmaInvalidArgumentException">Thrown, if the clientId is <c>null</c>, empty or sampleToValidate is <c>null</c></exception>
        /// <exception cref="PalInvalidOperationException">Throw, if the service is not initialized</exception>
        /// <exception cref="PalOperationFailedException">Throws, if the scheduler is in error mode</exception>
        /// <exception cref="NotLockHolderException">Thrown, if the caller has not the lock.</exception>
        bool ValidateSample(string clientId, ISample sampleToValidate, out ErrorLogger errorLogger);

        /// <summary>
        /// Same check as the overload above but without a client id, so no lock holder is named.
        /// </summary>
        bool ValidateSample(ISample sampleToValidate, out ErrorLogger errorLogger);

        /// <summary>
        /// Validation results are returned as a flag, and the details are placed in errorLogger.
        /// </summary>
        bool ValidateMethod(string clientId, IMethod methodToValidate, out ErrorLogger errorLogger);

        /// <summary>
        /// Overload without a client id.
        /// </summary>
        bool ValidateMethod(IMethod methodToValidate, out ErrorLogger errorLogger);

        /// <summary>
        /// Validation results are returned as a flag, and the details are placed in errorLogger.
        /// </summary>
        bool ValidateProcedure(string clientId, IProcedure procedureToValidate, out ErrorLogger errorLogger);
        
        /// <summary>
        /// Overload without a client id.
        /// </summary>
        bool ValidateProcedure(IProcedure procedureToValidate, out ErrorLogger errorLogger);


        /// <summary>
        /// Returns a new list of the parameter descriptions a procedure exposes.
        /// </summary>
        List<IParameterDescription> GetProcedureParameterDescriptions(IProcedure procedure);

        /// <summary>
        /// Get the sample which is currently in execution.
        /// </summary>
        /// <param name="clientId">The client id from the client, that request this method.</param>
        /// <returns>Sample execution Information of the running sample.</returns>
        /// <exception cref="SmaInvalidArgumentException">Thrown, if the clientId is <c>null</c> or empty.</exception>
        /// <exception cref="PalInvalidOperationException">Throws, if the service is not initialized.</exception>
        /// <exception cref="PalOperationFailedException">Throws, if the scheduler is in error mode.</exception>
        /// <exception cref="NotLockHolderException">Thrown, if the caller has not the lock.</exception>
        [Obsolete]
        SampleExecutionInformation CurrentlyRunningSample(string clientId);


        /// <summary>
        /// Executes a sample in specified client scope. Only used to test the sample before execution on robot!
        /// Only one client can do a test execution in parallel.
        /// Will be removed later, when simulation is integrated. Currently we do not have simulation.
        /// </summary>
        /// <param name="clientId">The client id to claim the lock for this client.</param>
        /// <param name="sample">The sample.</param>
        /// <param name="executeStepwise">if set to <c>true</c> [execute stepwise].</param>
        /// <param name="suppressAnyCleanupAndReset">if set to <c>true</c> [suppress any cleanup and reset].</param>
        void ExecuteSampleForTesting(string clientId, ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset);

        /// <summary>
        /// Executes a sample in unspecified client scope. Only used to test the sample before execution on robot!
        /// Only one client can do a test execution in parallel. If this is used for calling in parallel from two clients an exception will be thrown.
        /// Will be removed later, when simulation is integrated. Currently we do not have simulation.
        /// </summary>
        /// <param name="sample">The sample to be tested with this method.</param>
        /// <param name="executeStepwise">Set this parameter to true if the execution should be stepwise. Otherwise the sample will be executed at once.</param>
        /// <param name="suppressAnyCleanupAndReset">Set this parameter to true if no cleanup or reset for the deckadaptors should be called after execution..</param>
        /// <exception cref="PalInvalidArgumentException">If the sample does not contain a schedule. To create a schedule you need to call CalculateSchedule for the sample; see <see cref="ISampleExecutionService.CalculateSchedule"/> for details and more informations.</exception>
        void ExecuteSampleForTesting(ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset);

        /// <summary>
        /// Step to next script action block
        /// </summary>
        void StepToNextActivity();

        /// <summary>
        /// Occurs if execution reaches the barrier before the next activity.
        /// </summary>
        event System.EventHandler<StoppedAtNextActivityEventArgs> StoppedAtNextActivity;

        /// <summary>
        /// If the client wants to switch from stepwise to continous execution in the stepping mode, then it can call this method. 
        ///
        /// NOTE: This method shall only switch-off stepped-execution (pausing after each script action block) to continous execution.
        ///       Continuous execution of a script containing multiple nested jobs, the "simple" implementation of this method does not
        ///       work as expected:  Assume that the script has the following structure:
        ///       <code>
        ///       main()
        ///       {
        ///         stepToNextWhenExecuting([1, 2])
        ///         {
        ///           nestedJob();           // <-- ASSUME THIS TO BE EXECUTED RIGHT NOW (IN STEPPED-MODE)!
        ///         }
        ///         anotherNestedJob();
        ///         yetAnotherNestedJob();
        ///       }
        ///       </code>
        ///       If this service method is called while "nestedJob()" is processed (note: the scheduler may be somewhat behind b/c of scheduler pre-jobbing)
        ///       and execution is executed continously, then the ignore-function will not be applied to "anotherNestedJob()" and "yetAnotherNestedJob()" and
        ///       a pre-existing schedule should be recalculated.
        /// </summary>
        void DisableStepwiseExecution();
    }
}
