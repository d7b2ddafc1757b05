using System;
using System.Windows.Forms;




namespace JaldaTor
{
	/// <summary>
	/// Panel control for Virtual Terminal
	/// </summary>
	public class ShowVirtualTerminalPanelControl : BasePanelControl
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ShowVirtualTerminalPanelControl()
		{
			// The label is fixed when the control is built and does not follow later culture
			// changes.
			SetButtonText(LCTriPlusRSHResources.ShowVirtualTerminalPanelControlButtonText);
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// On click on button, call appropriate command
		/// </summary>
		protected override void LaunchCommand()
		{
			// The terminal is opened by the command manager's click handler, with this control as
			// sender and no event data.
			m_DirectControlCommandManager.buttonShowVirtualTerminal_Click(this, EventArgs.Empty);
		}

		/// <summary>
		///  quand l'utilisateur appuie sur F1, on affiche l'aide pour cet item de menu
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// The base is skipped, so HelpRequested handlers attached to this control do not run.
			Brimerel.TriPlusII.Utilities.HelpUtility.OpenHelp(this, Brimerel.TriPlusII.Utilities.HelpTopicIDs.TriPlusLC_PanelControl_ShowVirtualTerminal);
			// Marking the event handled stops the parent from answering F1 as well.
			hevent.Handled = true;
		}

		#endregion
	}

}
