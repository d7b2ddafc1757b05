using System;
using System.Windows.Forms;



namespace JaldaTor
{
	/// <summary>
	/// Panel control for Prime Fast Wash 
	/// </summary>
	public class PrimeFastWashPanelControl : BasePanelControl
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public PrimeFastWashPanelControl()
		{
			// The label is read once at construction, in the UI culture current at that time.
			SetButtonText(LCTriPlusRSHResources.PrimeFastWashPanelControlButtonText);
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// On click on button, call appropriate command
		/// </summary>
		protected override void LaunchCommand()
		{
			// The command manager's fast wash handler runs the action, with this control as sender
			// and EventArgs.Empty as data.
			m_DirectControlCommandManager.buttonPrimeFastWash_Click(this, EventArgs.Empty);
		}

		/// <summary>
		///  quand l'utilisateur appuie sur F1, on affiche l'aide pour cet item de menu
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// The base method is not called, so HelpRequested subscribers on this control do not
			// run.
			Brimerel.TriPlusII.Utilities.HelpUtility.OpenHelp(this, Brimerel.TriPlusII.Utilities.HelpTopicIDs.TriPlusLC_PanelControl_PrimeFastWash);
			// Marking the event handled keeps it from bubbling to the parent control.
			hevent.Handled = true;
		}

		#endregion
	}

}
