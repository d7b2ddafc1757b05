using System;
using System.Windows.Forms;




namespace JaldaTor
{
	/// <summary>
	/// Panel control for Prime LCMS P-Button
	/// </summary>
	public class PrimeLCMSPButtonPanelControl : BasePanelControl
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public PrimeLCMSPButtonPanelControl()
		{
			// The resource property used here reads a key spelled with a hyphen, not an
			// underscore.
			SetButtonText(LCTriPlusRSHResources.PrimeLCMS_PButtonPanelControlButtonText);
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// On click on button, call appropriate command
		/// </summary>
		protected override void LaunchCommand()
		{
			// The command manager's P-Button handler runs the action, with this control as sender
			// and EventArgs.Empty as data.
			m_DirectControlCommandManager.buttonPrimeLCMS_PButton_Click(this, EventArgs.Empty);
		}

		/// <summary>
		///  quand l'utilisateur appuie sur F1, on affiche l'aide pour cet item de menu
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// The base method is skipped, so HelpRequested subscribers on this control never run.
			Brimerel.TriPlusII.Utilities.HelpUtility.OpenHelp(this, Brimerel.TriPlusII.Utilities.HelpTopicIDs.TriPlusLC_PanelControl_PrimeLCMS_PButton);
			// Handled keeps the request from reaching parent controls.
			hevent.Handled = true;
		}

		#endregion
	}

}
