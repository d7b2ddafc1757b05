namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.Messaging;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.LocalTerminal.Application.Main;

    using NLog;

    /// <summary>
    /// The system messages handling for the terminal.
    /// </summary>
    internal class SystemMessages
    {
        #region Static Fields

        /// <summary>
        /// Orders by ascending MessageSeverity. List.Sort is not stable, so messages of equal
        /// severity can change their relative order on each Update.
        /// </summary>
        private static readonly Comparison<ISystemMessage> severityComparison = (a, b) => a.MessageSeverity.CompareTo(b.MessageSeverity);

        #endregion

        #region Fields

        private readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Main.SystemMessages");

        /// <summary>
        /// Holds messages whose DisplayMode is Interrupting, and every other mode goes to
        /// queuedMessages. Update rebuilds both lists from scratch.
        /// </summary>
        private readonly List<ISystemMessage> immediateMessages = new List<ISystemMessage>();

        private readonly List<ISystemMessage> queuedMessages = new List<ISystemMessage>();

        private readonly TerminalController controller;

        #endregion

        #region Constructors

        public SystemMessages(TerminalController controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            this.controller = controller;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether has message.
        /// </summary>
        public bool HasMessages
        {
            get
            {
                return this.immediateMessages.Count + this.queuedMessages.Count > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether has queued messages.
        /// </summary>
        public bool HasQueuedMessages
        {
            get
            {
                return this.queuedMessages.Count > 0;
            }
        }

        /// <summary>
        /// Return a pending system message, if such a message exists.
        /// </summary>
        /// <returns>The pending system message for display, if such a message exists, null otherwise</returns>
        public ISystemMessage GetImmediateMessage()
        {
            // After Update this is the message with the lowest severity value. Returns null when
            // the list is empty.
            return this.immediateMessages.FirstOrDefault();
        }

        /// <summary>
        /// Returns whether there is a pending system message.
        /// </summary>
        public bool HasImmediateMessages
        {
            get
            {
                return this.immediateMessages.Count > 0;
            }
        }

        /// <summary>
        /// Gets all immediate messages.
        /// </summary>
        public IEnumerable<ISystemMessage> ImmediateMessages
        {
            get
            {
                // Returns the live list, so an enumeration still running when Update clears it
                // throws InvalidOperationException.
                return this.immediateMessages;
            }
        }

        /// <summary>
        /// Gets all queued messages.
        /// </summary>
        public IEnumerable<ISystemMessage> QueuedMessages
        {
            get
            {
                return this.queuedMessages;
            }
        }

        /// <summary>
        /// Gets all messages.
        /// </summary>
        public IEnumerable<ISystemMessage> AllMessages
        {
            get
            {
                // Union drops a message that appears in both lists, and OrderBy keeps equal
                // severities in their current order. The query runs again on each enumeration
                // against the lists as they are then.
                return this.immediateMessages.Union(queuedMessages).OrderBy(message => message.MessageSeverity);
            }
        }

        /// <summary>
        /// Gets the number of immediate messages.
        /// </summary>
        public int ImmediateMessageCount
        {
            get { return this.immediateMessages.Count; }
        }

        /// <summary>
        /// Gets the number of queued messages.
        /// </summary>
        public int QueuedMessageCount
        {
            get { return this.queuedMessages.Count; }
        }

        /// <summary>
        /// Gets the number of all messages.
        /// </summary>
        public int MessageCount
        {
            get { return this.queuedMessages.Count + this.immediateMessages.Count; }
        }

        /// <summary>
        /// Acknowledge the system message.
        /// </summary>
        /// <param name="pendingSystemMessage">The system message to response to </param>
        /// <param name="action">The user action</param>
        public void Resolve(ISystemMessage pendingSystemMessage, MessageAction action)
        {
            // Without machine services nothing is resolved, and both lists stay as they are.
            PalMachineServices machineService = this.controller.MachineServices;
            if (machineService != null)
            {
                // The alarm is resolved before the local removal, so if ResolveAlarm throws, the
                // message stays listed. Removing a message that is not listed does nothing.
                machineService.ControlService.ResolveAlarm(pendingSystemMessage, action);

                if (pendingSystemMessage.DisplayMode == SystemMessageDisplayMode.Interrupting)
                {
                    this.immediateMessages.Remove(pendingSystemMessage);
                }
                else
                {
                    this.queuedMessages.Remove(pendingSystemMessage);
                }
            }
        }

        /// <summary>
        /// Update the system message object.
        /// </summary>
        public void Update()
        {
            // Cleared first, so with no machine services both lists end up empty. On a
            // PalException they hold only the messages read before the failure, unsorted. Other
            // exception types propagate.
            this.immediateMessages.Clear();
            this.queuedMessages.Clear();

            if (this.controller.MachineServices != null)
            {
                try
                {
                    foreach (var systemMessage in this.controller.MachineServices.ControlService.GetSystemMessages())
                    {
                        if (systemMessage.DisplayMode == SystemMessageDisplayMode.Interrupting)
                        {
                            this.immediateMessages.Add(systemMessage);
                        }
                        else
                        {
                            this.queuedMessages.Add(systemMessage);
                        }
                    }

                    this.immediateMessages.Sort(severityComparison);
                    this.queuedMessages.Sort(severityComparison);
                }
                catch (PalException exception)
                {
                    this.logger.ErrorException("Could not read system messages. ", exception);
                }
            }
        }

        /// <summary>
        /// Check Exists the messages.
        /// </summary>
        /// <param name="pendingSystemMessage">The system message to check.</param>
        /// <returns>True if the pending message exists. False otherwise.</returns>
        public bool IsPending(ISystemMessage pendingSystemMessage)
        {
            if (pendingSystemMessage == null)
            {
                throw new ArgumentNullException("pendingSystemMessage");
            }

            // Looks only in the list that its DisplayMode maps to, matching how Update and Resolve
            // split messages.
            if (pendingSystemMessage.DisplayMode == SystemMessageDisplayMode.Interrupting)
            {
                return this.immediateMessages.Contains(pendingSystemMessage);
            }
            else
            {
                return this.queuedMessages.Contains(pendingSystemMessage);
            }
        }
        #endregion
    }
}
