/*
 * Wraps one remote activity session opened through the machine execution service, and converts the
 * driver's Activity objects to and from the data that session understands. CreateActivity builds
 * an Activity and binds it to this session. Execute then either sends a whole batch through
 * ExecuteInternal, which calls BeginExecute and then EndExecute, or splits out client-local
 * activities in ExecuteBatchClientAndRobot. BeginExecute converts each activity with
 * ToActivityDataInternal and records the session's IAsyncResult in tokens, and EndExecute collects
 * the results and removes that token. Validation runs the same conversion in validation mode,
 * which collects messages instead of throwing. State shared across calls: the tokens list, the
 * invalidation flag, the vial cache and the named session objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Serialization;

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;

using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
	/// <summary>
	/// Implements both the public and the internal session interface. Each instance owns the remote
	/// session opened in its constructor and releases it in Dispose.
	/// </summary>
	internal class DirectExecutionSession : IDirectExecutionSession, IDirectExecutionSessionInternal
	{
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Determines if there are activities being executed
        /// </summary>
        public bool IsExecutingActivities
        {
            get
            {
                // True while any batch started by BeginExecute has not yet had its token removed.
                // EndExecute removes the token in its finally block, and the debug lock-retry path
                // removes it earlier.
                return tokens.Count > 0;
            }
        }

        /// <summary>
        /// Set if PalPlus Runtime errors should thrwon Driver Exception immedeatly
        /// </summary>
        public bool ThrowRuntimeErrorOnExecuteActivity { get; set; } 

        /// <summary>
        /// Hack flag
        /// </summary>
        public bool ExecuteWaitActivitiesLocallyOnClient { get; set; } 

		/// <summary>
		/// The Driver that created this Event Handler
		/// </summary>
        internal PalPlusDriver Driver { get; private set; }

		/// <summary>
		/// Taken from the direct service in the constructor. It resolves activity class names,
		/// activity definitions, and module and capability definitions for parameter checks.
		/// </summary>
		internal DefinitionsManager DefinitionsManager { get; private set; }

		/// <summary>
		/// Remote activity session returned by BeginActivitySession. Execution, vial creation,
		/// abort requests and status messages all go through it.
		/// </summary>
		private readonly IActivitySession session;
		private readonly IMachineExecutionService machineExecutionService;
        private readonly IMachineDataService machineDataService;
        private readonly PalPlusDriverDirectService directService;
		/// <summary>
		/// The robot resource this session was opened for. When it is NoHead,
		/// ToActivityDataInternal rejects activities whose definition says they cannot run without
		/// a head.
		/// </summary>
		private readonly RobotResources _resources;
        /// <summary>
        /// When true, Invalidate and CheckSessionValid return at once, so a validation session is
        /// never flagged invalid by them and never refused by the validity check.
        /// </summary>
        private readonly bool _isValidationSession;

        public PalPlusResourceType ResourceType 
        { 
            get
            {
                // The enum cast maps by underlying numeric value, not by member name.
                return (PalPlusResourceType)_resources;
            }
        }

        /// <summary>
        /// Convenience constructor that opens a normal, non-validation session.
        /// </summary>
        internal DirectExecutionSession(PalPlusDriver driver, PalPlusDriverDirectService directService, IMachineExecutionService machineExecuteService, IMachineDataService machineDataService, string sessionName, RobotResources resource)
            : this(driver, directService, machineExecuteService, machineDataService, sessionName, resource, false)
        {

        }

		/// <summary>
		/// IAsyncResult handles of batches started by BeginExecute and not yet finished.
		/// IsExecutingActivities reads its count, and Dispose clears it.
		/// </summary>
		internal readonly List<IAsyncResult> tokens = new List<IAsyncResult>();

        /// <summary>
        /// Vials handed out by AllocateVial, keyed by their origin tray/index key. Only the
        /// ReuseReturnedVial flag reads from it, but every allocation path writes to it, replacing
        /// any earlier entry for the same location. Dispose clears it.
        /// </summary>
        private readonly Dictionary<string, VialReference> _vials = new Dictionary<string,VialReference>();

        internal DirectExecutionSession(
			PalPlusDriver driver,
            PalPlusDriverDirectService directService,
			IMachineExecutionService machineExecuteService,
            IMachineDataService machineDataService,
			string sessionName,
            RobotResources resource,
            bool validationSession)
		{
			// All argument checks run before any field is assigned, so a null argument throws
			// before the remote session is opened.
			if (driver == null)
				throw new ArgumentNullException("driver");

            if (directService == null)
                throw new ArgumentNullException("directService");

            if (machineExecuteService == null)
                throw new ArgumentNullException("machineExecuteService");

            if (machineDataService == null)
                throw new ArgumentNullException("machineDataService");

			if (sessionName == null)
				throw new ArgumentNullException("sessionName");

            _resources = resource;
            _isValidationSession = validationSession;

			this.Driver = driver;

            this.DefinitionsManager = directService.DefinitionsManager;
			// Defaults: runtime errors throw out of Execute, and batches are not split for local
			// execution, so Execute sends every batch to the remote session as a whole.
			this.ThrowRuntimeErrorOnExecuteActivity = true;
            this.ExecuteWaitActivitiesLocallyOnClient = false;

			try
			{
                this.directService = directService;
				this.machineExecutionService = machineExecuteService;
                this.machineDataService = machineDataService;

                // The remote session is opened last. A Pal failure here is converted to a
                // DriverException and rethrown, so the constructor returns no instance.
                this.session = machineExecutionService.BeginActivitySession(driver.ClientId, resource, sessionName);
			}
			catch (PalOperationFailedException ex)
			{
                throw ToDriverException("Failure creating DirectExecutionSession", ex);
			}
			catch (PalException ex)
			{
                throw ToDriverException(ex);
			}
		}

		// INTERFACE IDirectExecutionSession
		public string SessionName { get { return session == null ? string.Empty : session.ScopeName; } }

		public override string ToString()
		{
			// For a session whose scope name is "Main" this yields "<DirectExecutionSession
			// Main>", and with no remote session the name part is empty.
			return string.Format("<DirectExecutionSession {0}>", SessionName);
		}

        /// <summary>
        /// The activity name must first resolve to a description in the machine data service. Then
        /// a compiled stub class is looked up by the name DefinitionsManager derives. If that type
        /// exists and derives from Activity, it is instantiated and set up by InitActivityData.
        /// Otherwise a DynamicActivity wraps the description. Either way the result is bound to
        /// this driver, definitions manager and session.
        /// </summary>
        public IActivity CreateActivity(string name)
		{
            if (name == null)
                throw new ArgumentNullException("name");

            // Unknown activity names are rejected here with DriverResourceNotAvaiableException,
            // before any type lookup.
            IActivityDescriptionData activityDescription = machineDataService.GetActivityDescription(name);
            if (activityDescription == null)
                throw new DriverResourceNotAvaiableException("Activity " + name + " unavailable!");

            try
            {
                Activity activity = null;
                string className = DefinitionsManager.ToActivityClassName(name, true);

                // A null type, or one that does not derive from Activity, both take the
                // DynamicActivity fallback below.
                Type t = TypeHelper.GetType(className);
                if ((t != null) && (typeof(Activity).IsAssignableFrom(t)))
                {
                    activity = (Activity)ObjectActivator.NewObject(t);
                    InitActivityData(activity);
                }
                else
                {
                    logger.Trace("Activity [{0}] cannot be materialized, cannot find stub of type in its Assemblies. Using generic DynamicActivity.", className);
                    // The fallback does not go through InitActivityData, so its data object is
                    // built from the description fetched above, and driver, definitions and
                    // session are assigned by hand.
                    DynamicActivity dynamicActivity = new DynamicActivity(new ActivityData(activityDescription));
                    dynamicActivity.Driver = this.Driver;
                    dynamicActivity.DefinitionsManager = this.DefinitionsManager;
                    dynamicActivity.ExecutionSession = this;
                    activity = dynamicActivity;
                }

                return activity;
            }
            catch (PalOperationFailedException ex)
            {
                throw ToDriverException("Failed to create Activity", ex, name);
            }
            catch (PalException ex)
            {
                throw ToDriverException("Failed to create Activity", ex, name);
            }
        }

        /// <summary>
        /// Determines if driver is running in simulation mode. Mainly used to test offline simulation mode.
        /// </summary>
        internal bool IsOfflineSimulation
        {
            get
            {
                // True when either the driver itself runs in offline simulation or this session
                // was created by the offline variant of the direct service.
                if (Driver.IsOfflineSimulation) return true;
                return this.directService is PalPlusOfflineDriverDirectService;
            }
        }

        /// <summary>
        /// Creates TActivity with its parameterless constructor. CheckGetActivityType throws a
        /// DriverException if it does not derive from Activity, and InitActivityData then fills in
        /// description data and bindings. Pal errors are reported under the type's simple name.
        /// </summary>
        public TActivity CreateActivity<TActivity>() where TActivity: IActivity, new()
		{
			if (machineDataService == null)
                throw new DriverResourceException("machineDataService not available.");

            try
            {
                TActivity ret = new TActivity();
                Activity dependentActivity = CheckGetActivityType(ret);
                InitActivityData(dependentActivity);
                return ret;
            }
            catch (PalOperationFailedException ex)
            {
                throw ToDriverException("Failed to create Activity", ex, typeof(TActivity).Name);
            }
            catch (PalException ex)
            {
                throw ToDriverException(ex);
            }
		}

        /// <summary>
        /// Picks the description name, looks it up, and binds the activity. TypeName is the default
        /// name, and the Name of a DriverModelObjectAttribute replaces it when one is present. A
        /// missing description throws DriverResourceNotAvaiableException. The activity then
        /// receives the driver, definitions manager, a fresh ActivityData built from that
        /// description, and this session.
        /// </summary>
        public void InitActivityData(Activity activity)
        {
            if (activity == null)
                throw new ArgumentNullException("activity");

            if (machineDataService == null)
                throw new DriverResourceException("machineDataService not available.");

            try
            {
                string activitName = activity.TypeName;

                // With inherit set to true an attribute declared on a base class also counts, and
                // only the first attribute returned is used.
                object[] customAttributes = activity.GetType().GetCustomAttributes(typeof(DriverModelObjectAttribute), true);
                if (customAttributes.Length > 0)
                {
                    DriverModelObjectAttribute objectDescriptionAttribute = customAttributes[0] as DriverModelObjectAttribute;
                    if (objectDescriptionAttribute != null)
                    {
                        activitName = objectDescriptionAttribute.Name;
                    }
                }

                IActivityDescriptionData activityDescription = machineDataService.GetActivityDescription(activitName);
                if (activityDescription == null)
                    throw new DriverResourceNotAvaiableException("Activity " + activitName + " unavailable!");

                activity.Driver = this.Driver;
                activity.DefinitionsManager = this.DefinitionsManager;
                activity.DataObject = new ActivityData(activityDescription);

                // Execute and BeginExecute compare this reference with the executing session and
                // refuse activities bound elsewhere.
                activity.ExecutionSession = this;
            }
            catch (PalOperationFailedException)
            {
                // Pal failures become a DriverException whose text carries only the activity name
                // and the fixed message.
                throw ToDriverException("Failed to create Activity", null, activity);
            }
            catch (PalException)
            {
                throw ToDriverException("Failed to create Activity", null, activity);
            }
        }

		/// <summary>
		/// Returns the argument cast to Activity. Any other IActivity implementation raises a
		/// DriverException, because the execution path needs Activity's data object and session
		/// binding.
		/// </summary>
		private Activity CheckGetActivityType(IActivity activity)
		{
            if (!(activity is Activity))
                throw ToDriverException("Cannot Execute activity.", null, activity);
            
            return (activity as Activity);
		}

        /// <summary>
        /// Binds an unbound activity to this session and refuses one bound to another session. It
        /// then runs the activity as a one-element batch named after the activity and returns the
        /// first result, or null if the batch yields none.
        /// </summary>
        public IActivityResult Execute(IActivity activity)
		{
			if (activity == null)
				throw new ArgumentNullException("activity");

			// Make sure that the activity being executed is an types of the Execution object!
			Activity act = CheckGetActivityType(activity);

            // If User created Activity directly if CreateActivity functions vs. CreateActivity<TActivity>()
            if (act.ExecutionSession == null)
                act.ExecutionSession = this;

            if (act.ExecutionSession != this)
                throw new DriverOperationFailedException(string.Format("Cannot execute Activity created in [{0}] Session on this [{1}] Session! ", act.ExecutionSession.SessionName, this.SessionName));

			// The collection initializer adds act as the batch's only member.
			ActivityBatch batch = new ActivityBatch(act.Name) { act };
            return Execute(batch).FirstOrDefault();
		}

		public IEnumerable<IActivityResult> Execute(IActivityBatch activityBatch)
		{
			if (activityBatch == null)
				throw new ArgumentNullException("activityBatch");

            // Offline simulation, or the client-local flag being off, sends the whole batch
            // remotely. Only an online session with ExecuteWaitActivitiesLocallyOnClient set
            // splits out ILocalActivityExecution activities.
            if (this.IsOfflineSimulation || !ExecuteWaitActivitiesLocallyOnClient)
                return ExecuteInternal(activityBatch);

			return ExecuteBatchClientAndRobot(activityBatch, activityBatch.Name);
		}

		/// <summary>
		/// Executes a batch consisting of a arbitrary set of Palpus and CLietinternal activities.
		/// Local activities are executed instantly, Robot/Head Activities are executed sequentially.
		/// </summary>
		/// <param name="activities"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		internal IEnumerable<IActivityResult> ExecuteBatchClientAndRobot(IEnumerable<IActivity> activities, string name)
		{
			// Results are kept in input order. Remote activities collect in partialBatch, and each
			// local activity first flushes that batch and then runs on the client. Example for
			// name "B" and activities [A, L, C, D] where L is local: A runs as batch "B", L runs
			// locally, the next batch is named "B:1", and C and D run in it at the end, giving
			// results [A, L, C, D].
			List<IActivityResult> results = new List<IActivityResult>();

			int subBatchNumber = 1;

			ActivityBatch partialBatch = new ActivityBatch(name);
			// The foreach casts each element to Activity, so a non-Activity member throws
			// InvalidCastException here.
			foreach (Activity activity in activities)
			{
				ILocalActivityExecution local = activity as ILocalActivityExecution;
				if (local != null)
				{
					// Flushing first makes earlier remote activities finish before the local one
					// starts, because ExecuteInternal returns only after EndExecute.
					ExecutePartialBatch(partialBatch, results);

					partialBatch = new ActivityBatch(string.Format("{0}:{1}", name, subBatchNumber++));

					IActivityResult result = null;
					try
					{
                        IEnumerable<IActivityValidationMessage> messages = null;
						// Local activities get the same checks as Validate. Any failure becomes an
						// InvalidDataException, which the catch below handles like an execution
						// error.
						if (!ValidateInternal(activity, out messages))
                            throw new InvalidDataException("Invalid parameters for Activity " + activity.Name);

						local.Execute();
						result = new ActivityResult(
							activity,
							new ActivityResultData(activity.DataObject.ActivityDescription, (PalActivityRuntimeError)null));
					}
					catch (Exception ex)
					{
						// Any exception from validation or local execution is wrapped as a
						// BusinessLogicException runtime error. It is thrown when
						// ThrowRuntimeErrorOnExecuteActivity is set, and otherwise recorded as a
						// failed result while the loop goes on.
						PalActivityRuntimeError palActivityRuntimeError = new PalActivityRuntimeError(ex.Message, PalError.BusinessLogicException, ex, null, null);
						if (ThrowRuntimeErrorOnExecuteActivity)
							throw palActivityRuntimeError;
						result = new ActivityResult(
							activity,
							new ActivityResultData(activity.DataObject.ActivityDescription, palActivityRuntimeError));
					}

					results.Add(result);
				}
				else partialBatch.Add(activity);
			}

			// Sends the remote activities still pending after the last local one. An empty batch
			// is skipped inside ExecutePartialBatch.
			ExecutePartialBatch(partialBatch, results);

			return results;
		}

		/// <param name="partialBatch"></param>
		/// <param name="results"></param>
		private void ExecutePartialBatch(ActivityBatch partialBatch, List<IActivityResult> results)
		{
			// Runs the batch synchronously only when it has members, appends its results when a
			// list is given, and traces each result's execution log. ToList materializes the
			// results before the batch is cleared for reuse.
			if (partialBatch.Count > 0)
			{
				List<IActivityResult> partialResults = ExecuteInternal(partialBatch).ToList();
				if (results != null)
					results.AddRange(partialResults);

                if (logger.IsTraceEnabled)
				    foreach (IActivityResult result in partialResults)
					logger.Trace(result.GetExecutionLog());
			}

			partialBatch.Clear();
		}

		/// <param name="activityBatch"></param>
		/// <returns></returns>
		private IEnumerable<IActivityResult> ExecuteInternal(IActivityBatch activityBatch)
		{
			// Runs a batch synchronously. BeginExecute is called without a callback, then
			// EndExecute is called at once to obtain the session's results for that batch's token.
			if (activityBatch == null)
				throw new ArgumentNullException("activityBatch");

			BeginExecute(activityBatch, null);

			return EndExecute(activityBatch);
		}

		/// <summary>
		/// Marks the session as invalid and notifies listeners. Dispose also marks the session as invalid.
		/// </summary>
		internal void Invalidate()
		{
            // Validation sessions are left untouched. Otherwise the flag makes CheckSessionValid
            // refuse later executions and vial allocations. Listeners on this session are notified
            // first, then the direct service's global event.
            if (_isValidationSession) return;
			_invalidSession = true;
			if (OnSessionInvalidated != null)
				OnSessionInvalidated(this, new DirectSessionEventArgs(this));

            // Invoke global PalPlusDriver event
            directService.FireSessionInvalidated(this);
		}

		/// <summary>
		/// Occurs when Session is Invalidated and no longer valid.
		/// </summary>
        public event EventHandler<DirectSessionEventArgs> OnSessionInvalidated;

		/// <summary>
		/// Set by Invalidate and Dispose and never cleared in this class, so invalidation is
		/// permanent for the instance.
		/// </summary>
		private bool _invalidSession = false;

        public bool IsInvalidated { get { return _invalidSession; } }

		/// <exception cref="DriverDirectInvalidSessionException" />
		private void CheckSessionValid()
		{
            // Validation sessions bypass the check entirely.
            if (_isValidationSession) return;
			if (_invalidSession)
				throw new DriverDirectInvalidSessionException("The session is no longer valid! A Reset activity or an Abort Request has invalidated the Session. Warning: Reset invalidates ALL open sessions!");
		}

		#region ASYNCHRONOUS EXECUTION

		/// <param name="theActivityBatch"></param>
		/// <param name="callback"></param>
		internal bool BeginExecute(IActivityBatch theActivityBatch, AsyncCallback callback)
		{
			// Checks validity, requires the concrete ActivityBatch, and converts every activity to
			// activity data. It then starts remote execution and stores the token on the batch and
			// in tokens. It returns true on success, and every failure is thrown.
			if (theActivityBatch == null)
				throw new ArgumentNullException("theActivityBatch");

			CheckSessionValid();

			ActivityBatch batch = theActivityBatch as ActivityBatch;
			if (batch == null)
				throw new DriverOperationFailedException("The given Activity Batch cannot be executed!");

			List<IActivityData> activityDataList = new List<IActivityData>();
			// The foreach casts members to Activity, and each must be bound to this session.
			foreach (Activity activity in batch)
			{
				// Only allow to execute Session created by Session user
				if (activity.ExecutionSession != this)
					throw new DriverOperationFailedException("Cannot execute Activity [" + activity.Name + "] created in a different Session!");

				// Rechecked for each activity because the Reset branch below calls
				// directService.InvalidateSessions partway through the loop. The check for a given
				// activity comes before that call, so the Reset activity itself still passes.
				CheckSessionValid();

				// Reset is recognised by comparing the activity name with the Reset class name,
				// and sessions are invalidated before the batch is even sent.
				if (activity.Name == typeof(Reset).Name)
					directService.InvalidateSessions();

				// Conversion runs in execution mode, so the first invalid parameter throws and
				// nothing in the batch is sent.
				IActivityData activityData = ToActivityData(activity);
				activityDataList.Add(activityData);

				// Start time is the local clock at conversion, not when the remote side begins.
				activity.StartTime = DateTime.Now;
			}

			try
			{
				// The token goes on the batch so EndExecute can find it, and into tokens so
				// IsExecutingActivities reports true until EndExecute removes it. If
				// BeginExecuteActivities throws, nothing is recorded.
				IAsyncResult token = session.BeginExecuteActivities(activityDataList, callback);
				batch.SyncToken = token;
				tokens.Add(token);

				return true;
			}
			catch (PalOperationFailedException ex)
			{
                // Each Pal exception type maps to a DriverException whose text starts with the
                // batch name and a fixed description. The more specific catches come before the
                // general PalException catch.
                throw ToDriverException("Operation cannot be completed!", ex, batch.Name);
			}
			catch (PalAccessDeniedException ex)
			{
                throw ToDriverException("Access denied!", ex, batch.Name);
			}
			catch (PalInvalidResourceException ex)
			{
                throw ToDriverException("Invalid Resource!", ex, batch.Name);
			}
			catch (PalActivityRuntimeError ex)
			{
                throw ToDriverException(null, ex, batch.Name);
			}
			catch (PalAbortActivityException ex)
			{
                throw ToDriverException("Activity aborted!", ex, batch.Name);
			}
			catch (PalException ex)
			{
                throw ToDriverException(null, ex, batch.Name);
			}
		}

		/// <param name="theActivityBatch"></param>
		/// <returns></returns>
		internal IEnumerable<IActivityResult> EndExecute(IActivityBatch theActivityBatch)
		{
			// Requires a batch whose SyncToken was set by BeginExecute.
			// ThrowRuntimeErrorOnExecuteActivity is passed to the remote session, and
			// UpdateResults turns the returned data into batch.Results. The finally block removes
			// the token on every outcome.
			if (theActivityBatch == null)
				throw new ArgumentNullException("theActivityBatch");

			ActivityBatch batch = theActivityBatch as ActivityBatch;
			if (batch == null)
				throw new DriverOperationFailedException("The given Activity Batch cannot be executed!");

			if (batch.SyncToken == null)
                throw ToDriverException("ActivityBatch must have been started using BeginExecute activityBatch", null, batch);

            try
            {
                IEnumerable<IActivityResultData> results = session.EndExecuteActivities(batch.SyncToken, this.ThrowRuntimeErrorOnExecuteActivity);

                batch.UpdateResults(this, results);

                return batch.Results;
            }
            catch (PalOperationFailedException ex)
            {
                throw ToDriverException("Operation cannot be completed!", ex, batch);
            }
            catch (PalAccessDeniedException ex)
            {
                // Debugger-only recovery, used when the service option is on and the message
                // reports a missing lock. The token is removed first so locks can be acquired
                // again, and the whole batch is then re-run through Execute, which calls
                // BeginExecute again and gives the batch a new token. When the retry returns, the
                // finally block removes batch.SyncToken, which by then holds the retry's token.
                if (directService.EnableAutomaticAcquireLockOfTimedOutActivityInDebugSession && System.Diagnostics.Debugger.IsAttached && ex.Message.Contains("Activity execution requires a valid lock"))
                {
                    logger.Info("Activity [{0}] execution Time reached, automatically aquiring lock for Debuging session. InnerMessage={1}", theActivityBatch.Name, ex.Message);
                    tokens.Remove(batch.SyncToken); //! If not removed, will not allow to AcquireLocks()!
                    directService.LockAgainWithCurrentResources();
                    return Execute(theActivityBatch);
                }

                throw ToDriverException("Access denied!", ex, batch);
            }
            catch (PalInvalidResourceException ex)
            {
                throw ToDriverException("Invalid Resource!", ex, batch);
            }
            catch (PalActivityRuntimeError ex)
            {
                // A single-activity batch goes through the IActivity overload, so the resulting
                // DriverActivityRuntimeError names that activity. Larger batches go through the
                // batch overload, which sets Activity to null.
                if (batch.Count == 1)
                    throw ToDriverException(null, ex, batch.FirstOrDefault());
                else
                    throw ToDriverException(null, ex, batch);
            }
            catch (PalAbortActivityException ex)
            {
                throw ToDriverException("Activity aborted!", ex, batch);
            }
            catch (PalException ex)
            {
                throw ToDriverException(null, ex, batch);
            }
            catch (System.ServiceModel.CommunicationException fault)
            {
                // WCF communication faults are converted by
                // ServiceBase.RaiseDriverCommunicationError rather than by ToDriverException.
                throw ServiceBase.RaiseDriverCommunicationError(fault);
            }
            finally
            {
                // Runs after success, failure and the debug retry, so a finished batch never keeps
                // IsExecutingActivities true.
                tokens.Remove(batch.SyncToken);
            }
		}

		#endregion ASYNCHRONOUS EXECUTION

        /// <summary>
        /// Conversion in execution mode: the first problem throws, and the message list stays null.
        /// </summary>
        internal IActivityData ToActivityData(IActivity activity)
        {
            List<IActivityValidationMessage> messages = null;
            return ToActivityDataInternal(activity, false, out messages); 
        }


		public bool Validate(IActivity activity, out IEnumerable<IActivityValidationMessage> validationMessages)
		{
			// Public entry point; it delegates unchanged to ValidateInternal.
			return ValidateInternal(activity, out validationMessages);
		}

		/// <param name="activity"></param>
		/// <param name="validationMessages"></param>
		/// <returns></returns>
        internal bool ValidateInternal(IActivity activity, out IEnumerable<IActivityValidationMessage> validationMessages)
		{
            // Runs the conversion in validation mode to gather its messages. It then adds a
            // message for each mandatory definition parameter that has no default and no value
            // set. It returns true only when no message was produced. A null activity throws
            // ArgumentNullException from the conversion.
            List<IActivityValidationMessage> messages = null;

            ToActivityDataInternal(activity, true, out messages);

            // Without braces the foreach is the body of this if, so the mandatory-parameter pass
            // is skipped when the activity has no definition.
            if (activity.Definition != null)
            foreach (IParameterDefinition param in activity.Definition)
            {
                if ((param.IsMandatory) && (!param.HasDefault) && (!activity.Parameters.HasParameter(param.Name)))
                {
                    string message = string.Format("Mandatory Parameter [{0}] has no value", param.Name);
                    messages.Add(new ActivityValidationMessage(activity, message, param.Name));
                }
            }

            validationMessages = messages;
            return messages.Count == 0;
        }

		public bool Validate(IActivityBatch activitybatch, out IEnumerable<IActivityValidationMessage> validationMessages)
		{
			// Public entry point for a batch; it delegates unchanged to the batch
			// ValidateInternal.
			return ValidateInternal(activitybatch, out validationMessages);
		}

        /// <summary>
        /// Validates every activity in the batch and concatenates the messages of those that fail.
        /// An empty batch is valid and yields an empty list.
        /// </summary>
        internal bool ValidateInternal(IActivityBatch activitybatch, out IEnumerable<IActivityValidationMessage> validationMessages)
        {
            List<IActivityValidationMessage> messages = new List<IActivityValidationMessage>();

            foreach (IActivity activity in activitybatch)
            {
                IEnumerable<IActivityValidationMessage> activityMessages = null;
                if (!ValidateInternal(activity, out activityMessages))
                {
                    messages.AddRange(activityMessages);
                }
            }

            validationMessages = messages;
            return (messages.Count == 0);
        }

        /// <summary>
        /// True when any allowed enum name other than "none" is the simple name of IVolatileVial or
        /// IVolatileObject, or is a capability whose InheritedCapabilities include one of them.
        /// Example: EnumNames ["none", "Tray"], with Tray's capability definition inheriting
        /// "IVolatileObject", returns true. Comparisons use type names without namespaces.
        /// </summary>
        private bool RequiresVolatileObjectForParameter(IParameterDescription sourceParameter)
        {
            //! Every object, that implements IVolatileObject can be used as Source, not just IVolatileVial!
            string vialTypeName = typeof(IVolatileVial).Name;
            string objectTypeName = typeof(PalPlusObjects.MachineObjects.IVolatileObject).Name;

            foreach (string capability in sourceParameter.EnumValues.EnumNames)
            {
                if ("none".Equals(capability)) continue;

                if (object.Equals(capability, vialTypeName))
                    return true;

                if (object.Equals(capability, objectTypeName))
                    return true;

                //! Now also check into all derived types
                DriverCapabilityDefinition derivedCapability = this.DefinitionsManager.Capabilities.GetDefinition(capability);
                if (derivedCapability != null)
                {
                    foreach (string derivedType in derivedCapability.InheritedCapabilities)
                    {
                        if (object.Equals(derivedType, vialTypeName))
                            return true;

                        if (object.Equals(derivedType, objectTypeName))
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Rewrites a VialReference in the source parameter into a tray value plus an index value,
        /// and returns true only when it did so. It returns false when there is no VialReference,
        /// when the parameter accepts volatile objects, or when a volatile vial is allowed as a
        /// VialDescription. It throws if the index parameter already has a value, or if the vial is
        /// volatile and not allowed.
        /// </summary>
        private bool ResolveVialReferenceWithTrayIndexPair(Activity activity, IParameterDescription sourceParameter, IParameterDescription indexParameter)
        {
            if (activity == null)
                throw new ArgumentNullException("activity");

            if (sourceParameter == null)
                throw new ArgumentNullException("sourceParameter");

            if (indexParameter == null)
                throw new ArgumentNullException("indexParameter");

            string sourceParameterName = sourceParameter.Name;
            string indexParameterName = indexParameter.Name;

            // The activity indexer returns the current value of the named parameter, so a
            // non-VialReference value leaves both parameters alone.
            VialReference vialReference = activity[sourceParameterName] as VialReference;
            if (vialReference == null) return false;

            // Checked before the volatile-object test, so even parameters that accept volatile
            // objects refuse an explicit index together with a vial reference.
            if (activity[indexParameterName] != null)
                throw new ArgumentException(string.Format("The [{0}] is not allowed when using Volatile Object for [{1}].", indexParameterName, sourceParameterName));

            //! If Vial Reference is given for Parameter that supports IVolatileObject, don't resovle it to TrayIndexPair!
            if (RequiresVolatileObjectForParameter(sourceParameter)) return false;

            if (vialReference.IsVolatile)
            {
                string errorMessage = string.Format("The Activity [{0}] Parameter [{1}] does not allow a vial that is volatile. The vial may have been transported and can not be resolved into Tray and Index and may not reflect the origin location anymore!",
                    activity.Name, sourceParameterName);

                string[] allowedtVolatileValues;
                // A volatile vial passes through unchanged when the parameter accepts the
                // VialDescription value type, and throws otherwise.
                if (IsParameterValueAllowed(sourceParameter, "VialDescription", out allowedtVolatileValues))
                    return false;

                throw new ArgumentException(errorMessage);
            }

            logger.Debug("Resolving Activity [{5}] VialReference: (Tray){0}={1}, (Index){2}={3} VialReference={4}"
                    , sourceParameterName, vialReference.Tray, indexParameterName, vialReference.Index, vialReference, activity.Name);

            // This overwrites the parameters on the activity being converted; in validation mode
            // that is the object CloneForValidation returned.
            activity[sourceParameterName] = vialReference.Tray;
            activity[indexParameterName] = vialReference.Index;

            return true;
        }
		
		/// <summary>
		/// Outputs the allowed enum names without "none". It passes when IMachineObject is allowed,
		/// when the value type is listed directly, or when the module definition for that type
		/// lists an allowed inherited capability. The capability definition is used when no module
		/// definition exists. Example: allowed ["Rack"], and the type's definition lists "Rack"
		/// among PalPlusInheritedCapabilities, so it returns true.
		/// </summary>
		private bool IsParameterValueAllowed(IParameterDescription parameterDescription, string valueDescriptionType, out string[] allowedCapabilities)
		{
			allowedCapabilities = parameterDescription.EnumValues.EnumNames.Where(c => !object.Equals(c, "none")).ToArray();

			//! If machine object is allowed, it passes always!
			if (allowedCapabilities.Contains("IMachineObject"))
				return true;

			//! Now check all directly allowed types
			if (allowedCapabilities.Contains(valueDescriptionType))
				return true;

			//! now check all acceopted parameters in module and capability tags: 
			DriverParameterDefinitionContainer moduleDefinition = DefinitionsManager.Modules.GetDefinition(valueDescriptionType);
			if (moduleDefinition == null)
				moduleDefinition = DefinitionsManager.Capabilities.GetDefinition(valueDescriptionType);

			if (moduleDefinition == null)
				return false;

			foreach (string inheritedCapability in moduleDefinition.PalPlusInheritedCapabilities)
			{
				if (allowedCapabilities.Contains(inheritedCapability))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Core conversion used by both execution and validation. In execution mode the first
		/// problem throws. In validation mode problems become messages and checking continues,
		/// except that a non-Activity argument or missing data returns null at once. It returns the
		/// activity's ActivityData with every set parameter written into it.
		/// </summary>
		private IActivityData ToActivityDataInternal(IActivity activity, bool validationOnly, out List<IActivityValidationMessage> validationMessages)
		{
			if (activity == null)
				throw new ArgumentNullException("activity");

            validationMessages = null;
            if (validationOnly)
            {
                validationMessages = new List<IActivityValidationMessage>();
            }

            Activity dependentActivity = activity as Activity;
            if (dependentActivity == null)
            {
                DriverException driverException = ToDriverException(string.Format("Cannot Execute activity of type [{0}]. It needs to be inherited from the Activity class.", activity.GetType()), null, activity);
                if (!validationOnly) throw driverException;
                validationMessages.Add(new ActivityValidationMessage(activity, driverException.Message));
                return null;
            }

            if(validationOnly)
                dependentActivity = dependentActivity.CloneForValidation() as Activity;

			// An activity's own definition wins over a lookup by name. A missing definition is
			// only logged, and it also skips the NoHead check below.
			IActivityDefinition activityDefinition = activity.Definition ?? DefinitionsManager.Activities.GetDefinition(activity.Name);
			if (activityDefinition == null)
				logger.Debug("Use of Private Activity: {0} !", activity.Name);

			// On a NoHead session, activities whose definition disallows running without a head
			// are refused. In validation mode a message is added and conversion continues.
			if ((_resources == RobotResources.NoHead) &&
				(activityDefinition != null) &&
				(activityDefinition.CanRunOnNoHeadContext == false))
			{
				DriverException ex = ToDriverException(string.Format("Cannot Execute activity [{0}] on this Session bound to the NoHead(Body) Resouce! It requires an Robot Arm/Head session", dependentActivity.Name), null, dependentActivity);
				if(!validationOnly) throw ex;
                validationMessages.Add(new ActivityValidationMessage(dependentActivity, ex.Message));
			}

            //! Activities may implement ILocalValidation, so they are able to execute Validation Logic on client side, on creation
            if(dependentActivity is ILocalValidation) 
            {
                // ILocalValidation returns one message or null. In execution mode it becomes an
                // ArgumentException formatted as "message [topic]" carrying the parameter name.
                IActivityValidationMessage message = ((ILocalValidation)dependentActivity).Validate();
                if (message != null)
                {
                    if (!validationOnly) throw new ArgumentException(string.Format("{0} [{1}]", message.Message, message.Topic), message.ParameterName);
                    validationMessages.Add(message);
                }
            }

			ActivityData data = dependentActivity.DataObject;
			if (data == null)
			{
				DriverOperationFailedException ex = new DriverOperationFailedException(string.Format("Activity [{0}] has no data and is invalid)", dependentActivity.Name));
                if (!validationOnly) throw ex;
                validationMessages.Add(new ActivityValidationMessage(dependentActivity, ex.Message));
				return null;
			}

			// Parameters are visited in description order, which the tray/index pairing below
			// depends on.
			IParameterDescription[] parameterDescriptions = data.ActivityDescription.ParameterDescriptions.ToArray();
			for(int i = 0; i < parameterDescriptions.Length; i++)
			{
				IParameterDescription inputParameter = parameterDescriptions[i];

				//! HACK: Module + Index May be treated as used Tray/Plate and Index;
				const string indexTypeName = "Index";
				// A parameter immediately followed by an Int32 parameter whose name contains
				// "Index" is treated as a tray/index pair. For descriptions [Source, SourceIndex],
				// a VialReference in Source becomes Source = tray and SourceIndex = index. The
				// last parameter has no successor, hence the bound. This call sits outside the try
				// below, so its ArgumentException propagates in validation mode as well.
				if (i < (parameterDescriptions.Length - 1))
				{
					IParameterDescription indexParameter = parameterDescriptions[i + 1];

					if ((indexParameter.ValueType == typeof(Int32)) && (indexParameter.Name.Contains(indexTypeName)))
						ResolveVialReferenceWithTrayIndexPair(dependentActivity, inputParameter, indexParameter);
				}

				string name = inputParameter.Name;
				try
				{
					// Unset optional parameters are skipped and nothing is written for them. A
					// mandatory parameter that is unset or null throws here, and the catch below
					// handles it.
					bool hasValue = dependentActivity.Parameters.HasParameter(name);

					if (inputParameter.IsMandatory && !hasValue)
					{
                        throw new ArgumentException(string.Format("Parameter [{0}] is mandatory", name));
					};

					if (!hasValue)
					{
						continue;
					}

					object inputValue = dependentActivity[name];

					if (inputParameter.IsMandatory && inputValue == null)
					{
                        throw new ArgumentException(string.Format("Parameter [{0}] is mandatory", name));
					}

					// Reference-like values become a MachineObjectReference. An IModuleReference
					// that is neither a ModuleReference nor a VialReference leaves moduleRef null
					// and is then treated as a null reference.
					if ((inputValue is Module) || (inputValue is IModuleReference) || (inputValue is Uri))
					{
						MachineObjectReference moduleRef = null;
						if (inputValue is Module)
						{
							//! Accept either a Driver Module a Driver VialReference or a PalPlus MachineObjectReference
							moduleRef = ((Module)inputValue).DataObject.GetReference();
						}
						else if (inputValue is ModuleReference)
						{
							moduleRef = (inputValue as ModuleReference).ReferenceObject;
                        }
                        else if (inputValue is VialReference)
                        {
                            VialReference vialReference = inputValue as VialReference;
                            // In validation mode the vial's validation copy supplies the
                            // reference.
                            if (validationOnly) vialReference = vialReference.CloneForValidation();
                            moduleRef = vialReference.ReferenceObject;
						}
						else if (inputValue is Uri)
						{
							moduleRef = MachineObjectReference.FromAddress(inputValue as Uri);
						}

						// Reference values are only accepted for enumeration parameters.
						if ((inputParameter == null) || (!inputParameter.IsEnumeration))
                            throw new ArgumentException(string.Format("Parameter [{0}] is invalid", name));

						// A null reference passes only if the enumeration allows none. A non-null
						// one must be a unique object reference, not a capability or description
						// reference, and its description name must be allowed by
						// IsParameterValueAllowed.
						if (moduleRef == null && !inputParameter.EnumValues.IsNoneAllowed)
							throw new ArgumentException(string.Format("Parameter [{0}] does not allow Null", name));

						if (moduleRef != null)
						{
							if (moduleRef.IsCapabilityReference || moduleRef.IsDescriptionReference)
								throw new ArgumentException(string.Format("Parameter [{0}] is invalid. Must be unique reference", name));

							if (!moduleRef.IsObjectReference || !moduleRef.IsUniqueReference)
								throw new ArgumentException(string.Format("Parameter [{0}] is not unique reference", name));

							string[] allowedTypes;
							if (!IsParameterValueAllowed(inputParameter, moduleRef.DescriptionName, out allowedTypes))
								throw new ArgumentException(string.Format("The value type [{1}] is not allowed for Parameter [{0}]! Allowed capabilities:{2}", name, moduleRef.DescriptionName, string.Join(",", allowedTypes)), name);
						}

						// Stores the reference, which may be null when the enumeration allows
						// none.
						data.SetValue(name, moduleRef);
					}
					else if (inputValue is Quantity)
					{
						// Quantity, vector and cuboid wrappers are unwrapped to their inner
						// objects, and every other value is stored as it is.
						Quantity q = inputValue as Quantity;
						data.SetQuantity(name, q.QuantityObject);
					}
					else if (inputValue is EuclideanVector)
					{
						EuclideanVector c = inputValue as EuclideanVector;
						data.SetValue(name, c.VectorObject);
					}
					else if (inputValue is EuclideanCuboid)
					{
						EuclideanCuboid b = inputValue as EuclideanCuboid;
						data.SetValue(name, b.CuboidObject);
					}
					else
					{
						data.SetValue(name, inputValue);
					}
				}
				catch (Exception ex)
				{
                    // Execution mode rethrows non-Pal exceptions unchanged and wraps Pal ones in a
                    // DriverException. Validation mode records a message naming the parameter and
                    // goes on to the next parameter.
                    PalException palEx = ex as PalException;
                    if (!validationOnly)
                    {
                        if (palEx == null) throw;
                        throw ToDriverException("Parameter SetValue Error:", palEx, dependentActivity);
                    }
                    validationMessages.Add(new ActivityValidationMessage(dependentActivity, ex.Message, name));
				}
			}

			return data;
		}

        /// <summary>
        /// Asks the remote session to create a vial at the given index of the tray addressed by
        /// trayReference. Pal failures become DriverExceptions that name the tray or its address.
        /// </summary>
        internal MachineObjectReference CreateVolatileObjectReference(IModuleReference trayReference, int index)
        {
            try
            {
                MachineObjectReference sourceVialReference = MachineObjectReference.FromAddress(trayReference.Address);
                MachineObjectReference newVolatileVial = session.CreateVial(sourceVialReference, index);
                return newVolatileVial;
            }
            catch (PalResourceNotAvailableException ex)
            {
                throw ToDriverException(string.Format("Resource not available on [{0}]", trayReference.Name), ex);
            }
            catch (PalInvalidResourceException ex)
            {
                throw ToDriverException(string.Format("Cannot allocate volatile vial on [{0}]", trayReference.Name), ex);
            }
            catch (PalOperationFailedException ex)
            {
                throw ToDriverException(string.Format("Operation failed at module [{0}]", trayReference.Address), ex);
            }
            catch (PalException ex)
            {
                throw ToDriverException(ex);
            }
        }

        /// <summary>
        /// Steps in order: return a cached vial when ReuseReturnedVial is set and one exists for
        /// the location. If the module description lacks the IVolatileObjectFactory capability,
        /// return a plain, non-volatile VialReference. Otherwise build a shallow volatile vial
        /// without a remote call, or ask the remote session to create one. Each newly built vial is
        /// cached under its origin location.
        /// </summary>
        public IVialReference AllocateVial(IModuleReference trayReference, int index, AllocateVialBehavoir allocateBehavoir)
        {
            if (trayReference == null)
                throw new ArgumentNullException("trayReference");

            // An invalidated session refuses allocation before any flag is considered.
            CheckSessionValid();

            VialReference vial = null;

            // Only this flag reads the cache; calls without it still overwrite the cached entry.
            if (allocateBehavoir.HasFlag(AllocateVialBehavoir.ReuseReturnedVial))
            {
                string key = VialReference.ToKey(trayReference, index);
                if (_vials.TryGetValue(key, out vial)) //! Is known or was returned
                    return vial;
            }

            //! bugfix for: "not supports ->IMc2dcObjectFactory.GetMc2dcObject()!"; 
            //! for serveral modules  which are not of type IVolatileObjectFactory, just wrap the vial with a new IVolatileVial 
            if (allocateBehavoir.HasFlag(AllocateVialBehavoir.CheckModuleSupportsVolatileObjectFactory))
            {
                IMachineObjectDescriptionData moduleDescription = machineDataService.GetMachineObjectDescription(trayReference.ModuleTypeName);
                // An unknown module type, meaning a null description, falls through to volatile
                // allocation.
                if ((moduleDescription != null) && (!moduleDescription.Capabilities.Contains("IVolatileObjectFactory")))
                {
                    //WARNING: The below MachineObjectReference is NOT a volatile reference!
                    vial = new VialReference(trayReference, index);
                    _vials[vial.OriginLocationKey] = vial;
                    return vial;
                }
            }

            if (allocateBehavoir.HasFlag(AllocateVialBehavoir.AllocateShallowVolatileVial))
            {
                // Shallow path: the vial is bound to this session but no remote call is made here.
                vial = new VialReference(this, trayReference, index);
            }
            else
            {
                // Remote path: a Pal failure throws from CreateVolatileObjectReference, and
                // nothing is cached.
                MachineObjectReference volatileVialReference = CreateVolatileObjectReference(trayReference, index);
                vial = new VialReference(this, volatileVialReference, trayReference, index);
            }

            _vials[vial.OriginLocationKey] = vial;
            return vial;
        }

        public IVialReference GetVial(IModuleReference trayReference, int index)
        {
            // Sets all three flags, so repeated calls for the same tray and index return the same
            // cached object.
            return AllocateVial(trayReference, index, AllocateVialBehavoir.AllocateShallowVolatileVial | AllocateVialBehavoir.CheckModuleSupportsVolatileObjectFactory | AllocateVialBehavoir.ReuseReturnedVial);
        }

        public IVialReference AllocateVial(ISamplePosition position)
        {
            if (position == null) throw new ArgumentNullException("position");
            // Uses the position's tray and index and the default AllocateVial flags.
            return AllocateVial(position.Tray, position.Index);
        }

        public IVialReference AllocateVial(IModuleReference trayReference, int index)
        {
            // Same as GetVial minus reuse, so every call builds a new vial and replaces the cached
            // entry.
            return AllocateVial(trayReference, index, AllocateVialBehavoir.AllocateShallowVolatileVial | AllocateVialBehavoir.CheckModuleSupportsVolatileObjectFactory);
        }


		#region ABORT


		/// <exception cref="DriverInvalidOperationException" />
		/// <exception cref="DriverAccessDeniedException" />
		/// <exception cref="DriverOperationFailedException" />
		public void RequestAbort()
		{
			// Forwards the abort request to the remote session. Each Pal exception type is mapped
			// to a DriverException with a short description.
			try
			{
				session.RequestAbort(false);
			}
			catch (PalInvalidOperationException ex)
			{
				throw ToDriverException("Invalid operation", ex);
			}
			catch (PalAccessDeniedException ex)
			{
				throw ToDriverException("Access Denied", ex);
			}
			catch (PalOperationFailedException ex)
			{
				throw ToDriverException("Operation failed", ex);
			}
			catch (PalException ex)
			{
				throw ToDriverException(ex);
			}
		}

		#endregion ABORT

		// INTERFACE IDirectExecutionSession
		public void SendStatusMessageByKey(string key, params object[] arguments)
		{
			// Each argument that is not IConvertible is replaced by its string in place, and null
			// becomes an empty string. Example: [5, someUri, null] becomes [5, someUri.ToString(),
			// ""]. When the caller passes an array directly, that array itself is modified.
			if (arguments == null)
				arguments = new object[] { };

			for (int j = 0; j < arguments.Length; j++)
			{
				object arg = arguments[j];

				if (arg is IConvertible)
					continue;

				if (arg == null)
					arg = string.Empty;

				arguments[j] = arg.ToString();
			}

			StatusMessage statusMessage = new StatusMessage(key, null, arguments);
			session.EmitStatusMessage(statusMessage);
		}

		/// <param name="message">Allows formatting string</param>
		/// <param name="arguments"></param>
		public void SendStatusMessageByText(string message, params object[] arguments)
		{
			if (arguments == null)
				arguments = new object[] { };

			// The text is formatted here with string.Format and sent with no key and no arguments,
			// whereas ByKey sends the key and arguments for formatting elsewhere.
			StatusMessage statusMessage = new StatusMessage(null, string.Format(message, arguments), new object[] { });
			session.EmitStatusMessage(statusMessage);
		}

        /// <summary>
        /// Reads the remote scope name directly, without the null check SessionName has.
        /// </summary>
        public string Name { get { return session.ScopeName; } }

        #region Dispose

		/// <summary>
		/// Drops session objects, flags the session invalid without raising OnSessionInvalidated,
		/// and clears tokens and the vial cache. It then unregisters from the direct service and
		/// disposes the remote session. Exceptions from those last two steps are only logged.
		/// </summary>
		public void Dispose()
		{
            sessionObjects = null;

            _invalidSession = true;
			tokens.Clear();
            _vials.Clear();

			if (session != null)
				try
				{
                    directService.RemoveSession(this);
					((IDisposable)session).Dispose();
				}
				catch (Exception ex)
				{
					logger.Error("Error Disposing Session:" + ex.Message, ex);
				}
		}

		#endregion Dispose

		#region ToDriverException

		/// <summary>
		/// The overloads differ only in what context goes into the message and in how a runtime
		/// error's Activity is set.
		/// </summary>
		private static DriverException ToDriverException(PalException palException)
		{
			return ToDriverException(null, palException);
		}

		private static DriverException ToDriverException(string message, PalException palException)
		{
			return ToDriverException(message, palException, (string)null);
		}

		/// <summary>
		/// A batch-level runtime error does not point at one activity, so Activity is set to null.
		/// </summary>
		private static DriverException ToDriverException(string message, PalException palException, IActivityBatch activityBatch)
		{
			DriverException ret = CreateDriverExceptionInternal(message, palException, activityBatch.Name);

            if (ret is DriverActivityRuntimeError)
                (ret as DriverActivityRuntimeError).Activity = null;

            return ret;
		}

		/// <summary>
		/// Activity-level overload: a runtime error produced here records the activity it came
		/// from.
		/// </summary>
		private static DriverException ToDriverException(string message, PalException palException, IActivity activity)
		{
            DriverException ret = CreateDriverExceptionInternal(message, palException, activity.Name);

            if (ret is DriverActivityRuntimeError)
                (ret as DriverActivityRuntimeError).Activity = activity;

            return ret;
		}

		private static DriverException ToDriverException(string message, PalException palException, string activityName)
		{
			return CreateDriverExceptionInternal(message, palException, activityName);
		}

	    /// <summary>
	    /// Builds "[name] message pal-text", skipping each empty part. Example: "Aspirate", "Access
	    /// denied!" and Pal text "Lock missing" give "[Aspirate] Access denied! Lock missing".
	    /// Without a name the text starts with a space. The result is logged at error level before
	    /// it is returned.
	    /// </summary>
	    private static DriverException CreateDriverExceptionInternal(string message, PalException palException, string activityName)
	    {
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(activityName))
            {
                sb.AppendFormat("[{0}]", activityName);
            }

            if (!string.IsNullOrEmpty(message))
            {
                sb.AppendFormat(" {0}", message);
            }

		    string palExceptionMessage = DriverException.GetMessage(palException);
		    if (palExceptionMessage != null)
			    sb.AppendFormat(" {0}", palExceptionMessage);

		    DriverException driverException = DriverException.ToDriverException(sb.ToString(), palException);
		    logger.ErrorException(message, driverException);

		    return driverException;
	    }

		#endregion ToDriverException

		/// <summary>
		/// Created lazily by the indexer setter and set to null by Dispose; after that the getter
		/// returns null and SessionObjectNames is empty until a value is set again.
		/// </summary>
		private Dictionary<string, object> sessionObjects;
		public object this[string name]
        {
            get 
            {
                if (sessionObjects == null)
                    return null;

                object ret = null;
                // A missing name yields null, the same as a stored null value.
                sessionObjects.TryGetValue(name, out ret);
                return ret;
            }
            set 
            {
                if (sessionObjects == null) sessionObjects = new Dictionary<string, object>();
                // Assigning an existing name replaces its value.
                sessionObjects[name] = value;
            }        
        }

        public IEnumerable<string> SessionObjectNames 
        {
            get
            {
                // The iterator runs lazily: keys are read when enumerated, so setting a new name
                // during enumeration makes the dictionary enumerator throw.
                if (sessionObjects == null)
                    yield break;

                foreach (string key in sessionObjects.Keys)
                    yield return key;
            }   
        }
	}
}
