using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.JobExecution;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Dto = Telbezo.Palplus.Scheduler.DtoImplementation;

namespace Telbezo.Palplus.Scheduler.Offline
{
    /// <summary>Provides the creation and validation of samples, methods and procedures without a connected machine.</summary>
    public class OfflineSampleCreationService : ISampleCreationService
    {
        /// <summary>Defines the machine layer access object used in all instances of this class.</summary>
        private IMachineLayerAccess machineLayerAccess;

        /// <summary>
        /// Default client identification used when the validation methods of this class are called,
        /// without a client id being passed in.
        /// </summary>
        private static readonly string DefaultClientId = Guid.NewGuid().ToString();

        /// <summary>Initializes a new instance of the <see cref="OfflineSampleCreationService"/> class.</summary>
        /// <param name="dataService">The data service of machine.</param>
        /// <exception cref="ArgumentNullException"><paramref name="dataService"/> is <see langword="null"/>.</exception> 
        public OfflineSampleCreationService(IMachineDataService dataService)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            // Only the data service is passed in; the other three machine layer members are null
            // because nothing is executed offline.
            this.machineLayerAccess = new MachineLayerAccess(dataService, null, null, null);
            // The script grammar is loaded on every construction, before any create or validate
            // call uses ScriptFactory.
            ScriptFactory.LoadGrammar();
        }

        #region ISampleCreationService Members

        /// <summary>Creates a new sample for the specified parameters.</summary>
        /// <param name="builder">The job builder.</param>
        /// <param name="jobId">The unique id of the new sample. This should be the same as the name of the script.</param>
        /// <param name="displayName">The display name of the new sample.</param>
        /// <returns>The new sample for the specified parameters.</returns>
        public ISample CreateSample(
            IJobBuilder builder,
            String jobId,
            String displayName)
        {
            // A null builder throws NullReferenceException here, not ArgumentNullException.
            return builder.Create(jobId, displayName);
        }

        /// <summary>Creates a procedure from the passed procedure and subprocedures building up a tree.</summary>
        /// <param name="enclosingProcedureName">Name of the enclosing procedure.</param>
        /// <param name="enclosingProcedureParameters">The enclosing procedure parameters.</param>
        /// <param name="subProceduresParameterValues">The sub procedures parameter values.</param>
        /// <param name="returnValueTypes">The return value types.</param>
        /// <param name="subProcedures">The subprocedures to compose.</param>
        /// <returns>The generated procedure.</returns>
        public IProcedure CreateProcedureFromSubprocedures(string enclosingProcedureName, IEnumerable<IParameterDescription> enclosingProcedureParameters, IEnumerable<IDictionary<String, Object>> subProceduresParameterValues, IEnumerable<ScriptReturnValueType> returnValueTypes, IEnumerable<IProcedure> subProcedures)
        {
            return ScriptFactory.CreateProcedureFromSubprocedures(enclosingProcedureName, enclosingProcedureParameters, subProceduresParameterValues, returnValueTypes, subProcedures);
        }

        /// <summary>Creates a method from the given method script.</summary>
        /// <param name="methodEntryPoint">The method entry point.</param>
        /// <param name="methodScript">The method script.</param>
        /// <returns>The generated method.</returns>
        public IMethod CreateMethod(string methodEntryPoint, String methodScript)
        {
            return ScriptFactory.CreateMethodFromScript(methodEntryPoint, methodScript);
        }

        /// <summary>Creates a method from the given sample list and procedure.</summary>
        /// <param name="methodEntryPoint">The method entry point.</param>
        /// <param name="sampleListParameters">The sample list parameters.</param>
        /// <param name="methodParameterValues">The method parameter values.</param>
        /// <param name="returnValueType">Type of the return values.</param>
        /// <param name="procedure">The procedure used for method generation.</param>
        /// <returns>The generated method.</returns>
        public IMethod CreateMethod(string methodEntryPoint, IEnumerable<IParameterDescription> sampleListParameters, IDictionary<string, Object> methodParameterValues, ScriptReturnValueType returnValueType, IProcedure procedure)
        {
            return ScriptFactory.CreateMethodFromProcedure(methodEntryPoint, sampleListParameters, methodParameterValues, returnValueType, procedure);
        }

        /// <summary>Creates the procedure from the given procedure script.</summary>
        /// <param name="procedureEntryPoint">The procedure entry point.</param>
        /// <param name="procedureScript">The procedure script.</param>
        /// <returns>The generated method.</returns>
        public IProcedure CreateProcedure(string procedureEntryPoint, string procedureScript)
        {
            return ScriptFactory.CreateProcedureFromScript(procedureEntryPoint, procedureScript);
        }

        /// <summary>Performs validation on the given sample and associated method.</summary>
        /// <remarks>
        /// This function should be called on scripts which are about to be stored in application context.
        /// To prevent unnecessary mem cache flushes or miss events, CacheChanged event is supressed.
        /// </remarks>
        /// <param name="clientId">The id of the client used.</param>
        /// <param name="sampleToValidate">The sample to validate.</param>
        /// <param name="errorLogger">The error logger used to identify errors in the validation process.</param>
        /// <returns><see langword="true"/> if the sample and corresponding method is valid; otherwise, <see langword="false"/>.</returns>
        public bool ValidateSample(string clientId, ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            // The caller's client id overwrites the one in the sample context, so validation runs
            // under that id.
            sampleToValidate.Context.ClientId = clientId;

            // A missing environment is created from the context's error logger, so the logger
            // returned below is the one the validation writes to.
            if (sampleToValidate.Context.Environment == null)
            {
                sampleToValidate.Context.Environment = new VisitorEnvironment(sampleToValidate.Context.ErrorLogger);
            }

            // The offline machine access replaces any access the environment already had, so
            // validation always uses the data service given to this object.
            sampleToValidate.Context.Environment.MachineAccess = this.machineLayerAccess;

            // The logger is taken before validating, so the caller gets it even when validation
            // returns false.
            errorLogger = sampleToValidate.Context.ErrorLogger;

            // The return value reports validity; the details are left in the logger.
            return sampleToValidate.Script.Validate(sampleToValidate.Context);
        }

        /// <summary>
        /// Performs validation on the given sample and associated method without user rights check.
        /// </summary>
        /// <remarks>
        /// This function should be called on scripts which are about to be stored in application context.
        /// To prevent unnecessary mem cache flushes or miss events, CacheChanged event is supressed.
        /// </remarks>
        /// <param name="sampleToValidate">The sample to validate.</param>
        /// <param name="errorLogger">The error logger used to identify errors in the validation process.</param>
        /// <returns> <see langword="true"/> if the sample and corresponding method is valid; otherwise, <see langword="false"/>.</returns>
        public bool ValidateSample(ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            return ValidateSample(DefaultClientId, sampleToValidate, out errorLogger);
        }

        /// <summary>Performs validation on the given method.</summary>
        /// <remarks>
        /// This function should be called on scripts which are about to be stored in application context.
        /// To prevent unnecessary mem cache flushes or miss events, CacheChanged event is supressed.
        /// </remarks>
        /// <param name="clientId">The id of the client used.</param>
        /// <param name="methodToValidate">The method to validate.</param>
        /// <param name="errorLogger">The error logger used to identify errors in the validation process.</param>
        /// <returns><see langword="true"/> if the sample and corresponding method is valid; otherwise, <see langword="false"/>.</returns>
        public bool ValidateMethod(string clientId, IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            // Here the logger is read from the environment, not from the context as in
            // ValidateSample.
            errorLogger = methodToValidate.Context.Environment.ErrorLogger;

            methodToValidate.Context.Environment.MachineAccess = this.machineLayerAccess;

            return methodToValidate.Script.Validate(methodToValidate.Context);
        }

        /// <summary>
        /// Performs validation on the given method without user rights check.
        /// </summary>
        /// <remarks>
        /// This function should be called on scripts which are about to be stored in application context.
        /// To prevent unnecessary mem cache flushes or miss events, CacheChanged event is supressed.
        /// </remarks>
        /// <param name="methodToValidate">The method to validate.</param>
        /// <param name="errorLogger">The error logger used to identify errors in the validation process.</param>
        /// <returns><see langword="true"/> if the sample and corresponding method is valid; otherwise, <see langword="false"/>.</returns>
        public bool ValidateMethod(IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            return ValidateMethod(DefaultClientId, methodToValidate, out errorLogger);
        }

        /// <summary>
        /// Same preconditions as ValidateMethod: the environment must exist, and the client id is
        /// not used.
        /// </summary>
        public bool ValidateProcedure(string clientId, IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            errorLogger = procedureToValidate.Context.Environment.ErrorLogger;

            procedureToValidate.Context.Environment.MachineAccess = this.machineLayerAccess;

            return procedureToValidate.Script.Validate(procedureToValidate.Context);
        }

        public bool ValidateProcedure(IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            return ValidateProcedure(DefaultClientId, procedureToValidate, out errorLogger);
        }

        /// <summary>Get a list of parameter Descriptions from a given Procedure.</summary>
        /// <param name="procedure">The procedure to read parameter descriptions from.</param>
        /// <returns>A list of parameter descriptions read from the procedure.</returns>
        public List<IParameterDescription> GetProcedureParameterDescriptions(IProcedure procedure)
        {
            // The live list held by the environment is returned, so changes made by the caller
            // change the procedure's environment.
            return procedure.Context.Environment.ModuleEntryProcedure;
        }

        /// <summary>Retrieves information about the currently running sample script, if any.</summary>
        /// <param name="clientId">The id of the client used.</param>
        /// <returns>If any sample is running returns information about it; otherwise, <see langword="null"/>.</returns>
        public SampleExecutionInformation CurrentlyRunningSample(string clientId)
        {
            throw new NotImplementedException();
        }

        /// <summary>Executes the specified sample for testing and retains any changes in method parameter values.</summary>
        /// <param name="clientId">The id of the client used.</param>
        /// <param name="sample">The sample to test.</param>
        /// <param name="executeStepwise">If <see langword="true"/> pause before each individual activity.</param>
        /// <param name="suppressAnyCleanupAndReset">If <see langword="true"/> do not perform any cleanup and reset after test run.</param>
        public void ExecuteSampleForTesting(string clientId, ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            throw new NotImplementedException();
        }

        /// <summary>Executes the specified sample for testing and retains any changes in method parameter values.</summary>
        /// <param name="sample">The sample to test.</param>
        /// <param name="executeStepwise">
        /// If <see langword="true"/> pause before each individual activity, this default to parameter to <see langword="false"/>.
        /// </param>
        /// <param name="suppressAnyCleanupAndReset">
        /// If <see langword="true"/> do not perform any cleanup and reset after test run. 
        /// This is used when download sample to scheduler as script. 
        /// </param>
        public void ExecuteSampleForTesting(ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            throw new NotImplementedException();
        }

        /// <summary>If the currently running sample is in step-wise execution mode, directs to step to the next activity.</summary>
        public void StepToNextActivity()
        {
            throw new NotImplementedException();
        }

        /// <summary>Notification event raised when the next activity of a running sample is reached.</summary>
        public event EventHandler<StoppedAtNextActivityEventArgs> StoppedAtNextActivity;

        /// <summary>Disables the stepwise execution mode of a currently running sample.</summary>
        public void DisableStepwiseExecution()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
