using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Direct
{
    /// <summary>
    /// A session validates and executes activities and allocates vials; dispose it when finished.
    /// </summary>
    public interface IDirectExecutionSession : IDisposable
    {
        /// <summary>
        /// Reads or writes a session object by name; SessionObjectNames lists the valid names.
        /// </summary>
        object this[string name] { get; set; }

        /// <summary>
        /// User defined Name of the session if given via driver to create the session
        /// </summary>
        string SessionName { get; }

        /// <summary>
        /// List all Session objects Linear programming objects + session property values
        /// </summary>
        IEnumerable<string> SessionObjectNames { get; }

        /// <summary>
        /// Once the session is invalidated, OnSessionInvalidated is raised and it should no longer
        /// be used.
        /// </summary>
        bool IsInvalidated { get; }

        event EventHandler<DirectSessionEventArgs> OnSessionInvalidated;

        IActivity CreateActivity(string name);


        /// <summary>
        /// Creates a typed activity; the type must have a parameterless constructor.
        /// </summary>
        TActivity CreateActivity<TActivity>()  where TActivity : IActivity, new();

        /// <summary>
        /// Returns whether the activity is valid; the messages explain each failed check.
        /// </summary>
        bool Validate(IActivity activity, out IEnumerable<IActivityValidationMessage> validationMessages);
        bool Validate(IActivityBatch activity, out IEnumerable<IActivityValidationMessage> validationMessages);



        /// <summary>
        /// Specifies if driver should throw Exception in case of an activity execution error
        /// or only return result with ErrroState
        /// </summary>
        bool ThrowRuntimeErrorOnExecuteActivity { get; set; }

        /// <summary>
        /// When set, wait activities run on the client instead of the robot.
        /// </summary>
        bool ExecuteWaitActivitiesLocallyOnClient { get; set; }

        /// <summary>
        /// Depending on ThrowRuntimeErrorOnExecuteActivity, a runtime error is either thrown or
        /// returned in the result.
        /// </summary>
        IActivityResult Execute(IActivity activity);

        IEnumerable<IActivityResult> Execute(IActivityBatch activityBatch);

        /// <summary>
        /// Allocates a vial at a sample position.
        /// </summary>
        IVialReference AllocateVial(ISamplePosition position);


        /// <summary>
        /// The module may be a tray or a factory for volatile objects; the index selects the
        /// position.
        /// </summary>
        IVialReference AllocateVial(IModuleReference trayReferenceOrVolatileObjectFactory, int index);
        /// <summary>
        /// The behaviour flags control volatile resolution and reuse; AllocateVialBehavoir.Default
        /// enables all of them.
        /// </summary>
        IVialReference AllocateVial(IModuleReference trayReferenceOrVolatileObjectFactory, int index, AllocateVialBehavoir allocateBehavoir);
        /// <summary>
        /// Unlike AllocateVial, this only looks up the vial and reserves nothing.
        /// </summary>
        IVialReference GetVial(IModuleReference trayReferenceOrVolatileObjectFactory, int index);


        /// <summary>
        /// Request to abort the current running activities in this session
        /// </summary>
        void RequestAbort();

        /// <summary>
        /// Sends a message to the client host
        /// </summary>
        /// <param name="key">defined key in file MessageResources.resx in application setup folder</param>
        /// <param name="arguments">arguments used to format the text resource for log dialogs ...</param>
        void SendStatusMessageByKey(string key, params object[] arguments);

        /// <summary>
        /// Sends a message to the client host
        /// </summary>
        /// <param name="messageText">Requests the message formation pattern like string.format</param>
        /// <param name="arguments">arguments used to format the text message for log dialogs ...</param>
        void SendStatusMessageByText(string messageText, params object[] arguments);
        string Name { get; }
        PalPlusResourceType ResourceType { get; }
    }


    /// <summary>
    /// Activities that execute locally rather than on the robot.
    /// </summary>
    internal interface ILocalActivityExecution
    {
        void Execute();
    }

    /// <summary>
    /// Validation performed locally; it returns at most one message.
    /// </summary>
    internal interface ILocalValidation
    {
        IActivityValidationMessage Validate();
    }




}
