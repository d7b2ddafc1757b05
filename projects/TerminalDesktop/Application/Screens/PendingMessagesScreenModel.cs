using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Telbezo.Palplus.Base.Messaging;
using System;
using System.Globalization;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// The screen model handles the display of available system messages. When the terminal shows the screen, the
	/// messages are updated from the cache. Resolving a single message shows a dialog offering the actions available
	/// for the message; the selected action is sent to the machine.
	/// </summary>
	public class PendingMessagesScreenModel : ApplicationScreenModelBase
	{
		#region private members

	    private string instructionInfo = string.Empty;

	    /// <summary>
	    /// The system message dialog is built once only.
	    /// </summary>
	    private readonly object systemMessageDialog = new object(); 

	    /// <summary>
	    /// The system message currently shown in the dialog.
	    /// </summary>
	    private ISystemMessage pendingSystemMessage;

	    private static readonly Logger logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());

        /// <summary>
		/// Set the instruction text depending on whether there are any messages.
		/// </summary>
		private void SetInstructionInfo()
		{
		    var controller = Controller;
		    if (controller == null) return ; 

            // With no controller, the text stays as it was.
            instructionInfo = controller.SystemMessages.HasMessages 
						  ? TerminalResources.InfoText_PendingMessages
						  : TerminalResources.InfoText_NoPendingMessages;
		}

		#endregion

		#region public members

		/// <summary>
		/// Return the status line title.
		/// </summary>
		public override string StatusText
		{
			get { return TerminalResources.StatusText_PendingMessages; }
		}

		/// <summary>
		/// The instruction text shown on the screen.
		/// </summary>
		public string InstructionInfo
		{
			get { return instructionInfo; }
			protected set
			{
				// A null current value always takes the new one. An equal value raises no
				// notification.
				if ((instructionInfo == null) || (!instructionInfo.Equals(value)))
				{
					instructionInfo = value;
					OnPropertyChanged(InstructionInfoChanged);
				}
			}
		}

		/// <summary>
		/// All (pending) messages from the machine.
		/// </summary>
		public IEnumerable<ISystemMessage> SystemMessages
		{
			// Unlike the other members, this one requires a controller.
			get { return Controller.SystemMessages.AllMessages; }
		}

	    /// <summary>
	    /// The value differs from the property name InstructionInfo. Views must compare against
	    /// this constant.
	    /// </summary>
	    public const string InstructionInfoChanged = "InstructionText";
	    public const string SystemMessagesChanged = "SystemMessages";

		/// <summary>
		/// Resolving a system message means that the selected action modify the system 
        /// (Normally the user needs to see all system messages to dicide the most appropriate action).
		/// </summary>
		/// <param name="message">The selected system message.</param>
		public void ResolveMessage(ISystemMessage message)
		{
		    TerminalController controller = Controller;
		    if (controller == null) return ; 

			// The message must not be null, since its severity is read next.
			pendingSystemMessage = message;
			MessageBoxIcon imageType;
			switch (pendingSystemMessage.MessageSeverity)
			{
				case SystemMessageSeverity.Error:
					imageType = MessageBoxIcon.Hand;
					break;
				case SystemMessageSeverity.Information:
				case SystemMessageSeverity.Notification:
					imageType = MessageBoxIcon.Asterisk;
					break;
				case SystemMessageSeverity.Warning:
					imageType = MessageBoxIcon.Exclamation;
					break;
				default:
					// An unknown severity is logged and shown without an icon instead of failing.
					logger.Error(CultureInfo.InvariantCulture, "Unknown message servity: {0}.", pendingSystemMessage.MessageSeverity);
					imageType = MessageBoxIcon.None;
					break;
			}

			var availableActions = new List<MessageAction>(pendingSystemMessage.AvailableActions);

			// highlight the default action
			int defaultActionIndex = availableActions.IndexOf(pendingSystemMessage.DefaultAction); 

		    var message2 = string.Format(TerminalResources.SystemMessage_Layout, 
			                         Convert.ToInt32(pendingSystemMessage.ErrorCode), 
                                     pendingSystemMessage.GetLocalizedMessage()); 

			var messageAction = controller.TerminalShell.ShowMessageDialog(
				systemMessageDialog, 
				message2, 
				controller.DefaultDialogTitle,
				pendingSystemMessage.AvailableActions, 
				imageType, 
				defaultActionIndex);

			try
			{
				// Nothing is sent when the dialog returns no action. That also covers a dialog
				// closed because its message went away.
				if (messageAction != null)
				{
					controller.SystemMessages.Resolve(pendingSystemMessage, messageAction);
				}
			}
			catch (PalOperationFailedException e)
			{
				// Only PalOperationFailedException is caught. The message then stays unresolved.
				logger.ErrorException("Could not resolve system messages. ", e);
			}

			// Clear the pending system message 
			pendingSystemMessage = null;
		}

		/// <summary>
		/// If a system message was resolved and does not belong to the known ones anymore, close the system message 
		/// dialog.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="args">The event arguments.</param>
		public override void HandleSystemAlarmChanged(object sender, EventArgs args)
		{
		    TerminalController controller = Controller;
		    if (controller == null) return ; 

			// The cache is refreshed first, so IsPending checks against the current messages.
			controller.SystemMessages.Update();
			// This is non-null only while ResolveMessage is waiting on its dialog.
			if (pendingSystemMessage != null)
			{
				if (!controller.SystemMessages.IsPending(pendingSystemMessage))
				{
					// Close dialog in case the selected message is no longer in the local cache
					controller.TerminalShell.CloseDialog(systemMessageDialog);
				}
			}
			// Update the messages icon shown in the screen title
			controller.UpdateMessageIcon();
			// Recalculate instructional text
			SetInstructionInfo();
			// SetInstructionInfo writes the field directly and raises nothing, so the change is
			// announced here.
			OnPropertyChanged(InstructionInfoChanged);
			OnPropertyChanged(SystemMessagesChanged);
		}

		/// <summary>
		/// Overriden to ensure that system alarm handling is resumed when returning to the last screen.
		/// </summary>
		public override void HandleBackButtonPressed()
		{
            TerminalController controller = Controller;
            if (controller == null) return; 

			// This must happen before navigating away, since showing this screen switched alarm
			// processing off.
			controller.IsProcessingSystemAlarms = true;

			base.HandleBackButtonPressed();
		}

		/// <summary>
		/// Overriden to ensure that system alarm handling is resumed when returning to the start screen.
		/// </summary>
		public override void HandleHomeButtonPressed()
		{
            TerminalController controller = Controller;
            if (controller == null) return; 

			controller.IsProcessingSystemAlarms = true;
			
            base.HandleHomeButtonPressed();
		}

		#endregion

		#region protected members

		/// <summary>
		/// Handle the screen switch to be shown. System alarm handling is stopped and the messages are updated
		/// from the cache.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event arguments.</param>
		protected override void HandleScreenShown(object sender, EventArgs e)
		{
            TerminalController controller = Controller;
            if (controller == null) return; 

			// Alarm processing stays off while this screen is shown. In this class only the Back
			// and Home handlers turn it on again.
			controller.IsProcessingSystemAlarms = false;

			// Update messages from the cache
			controller.SystemMessages.Update();

			// Announce the update to the screen models
			controller.UpdateMessageIcon();
			SetInstructionInfo();
		    OnPropertyChanged(InstructionInfoChanged);
            OnPropertyChanged(SystemMessagesChanged);
		}

		/// <summary>
		/// Handle activating this screen.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		protected override void HandleScreenActivated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Handle deactivating this screen.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		protected override void HandleScreenDeactivated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Handle creating this screen.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		protected override void HandleScreenCreated(object sender, EventArgs e)
		{
		}

		#endregion
	}
}
