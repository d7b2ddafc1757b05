#pragma warning disable 1591

using System;

namespace Telbezo.Palplus.Base.Messaging
{
    /// <summary>
    /// This class handles all alarms displayed in UI by using MessageManager.
    /// </summary>
    public interface IMessageServer
    {
        /// <summary>
        /// Event that is raised when the number of alarms change.
        /// </summary>
        event EventHandler SystemAlarmsChanged;

        /// <summary>
        /// Displays the error in modal dialog with RetriesCancelAction, use AbortIgnoreAction if you want to allow ignore errors
        /// default action is Retries
        /// blocks until the client responds
        /// </summary>
        /// <param name="systemMessage">Message to display</param>
        /// <returns>The action to perform. </returns>
        MessageAction DisplayAlarm(ISystemMessage systemMessage);

        /// <summary>
        /// Asynchronic version of DisplayAlarm.
        /// </summary>
        IAsyncResult BeginDisplayAlarm(ISystemMessage systemMessage, AsyncCallback callback);
        /// <summary>
        /// Invoked to end the asynchronous operation.
        /// </summary>
        /// <param name="asyncResult">result of the asynchronous operation</param> 
        /// <returns>action to perform</returns>
        MessageAction EndDisplayAlarm(IAsyncResult asyncResult);

        /// <summary>
        /// Displays the error in modal dialog with RetriesCancelAction, use AbortIgnoreAction if you want to allow ignore errors
        /// default action is Retries
        /// Does not block until the dialog answers
        /// </summary>
        /// <param name="systemMessage">Message to display</param>
        void DisplayAlarmWithoutResponse(ISystemMessage systemMessage);
        

        /// <summary>
        /// Called by the UI-client to notify that this alarms should not be displayed anymore.
        /// (I.e. the message box has been closed because the user clicked a response button.)
        /// </summary>
        void ResolveAlarm(ISystemMessage message, MessageAction alarmAction);

        /// <summary>
        /// Called by the UI-client to resolve all alarms that are not resolved yet.
        /// </summary>
        void ResolveAllAlarms();

        /// <summary>
        /// This getter method is used by the UI client
        /// </summary>
        /// <returns>Array of system alarms</returns>
        ISystemMessage[] GetAlarms();
        /// <summary>
        /// number of listed alarms
        /// </summary>
        int GetAlarmsCount();

        /// <summary>
        /// Number of system error alarms
        /// </summary>
        int ErrorCount { get; }
       

     }
}
