using System;
using System.Windows.Forms;




namespace JaldaTor
{
	/// <summary>
	/// Panel control for show overlapping
	/// </summary>
	public class ShowOverlappingPanelControl : BasePanelControl
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ShowOverlappingPanelControl()
		{
			// The label is fixed at construction and follows the UI culture of that moment.
			SetButtonText(LCTriPlusRSHResources.ShowOverlappingPanelControlButtonText);
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// On click on button, call appropriate command
		/// </summary>
		protected override void LaunchCommand()
		{
			// The command manager's click handler does the work. This control is the sender and no
			// event data is passed.
			m_DirectControlCommandManager.buttonShowOverlapping_Click(this, EventArgs.Empty);
		}

		/// <summary>
		///  quand l'utilisateur appuie sur F1, on affiche l'aide pour cet item de menu
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// The base method is not called, so HelpRequested subscribers on this control are
			// skipped.
			Brimerel.TriPlusII.Utilities.HelpUtility.OpenHelp(this, Brimerel.TriPlusII.Utilities.HelpTopicIDs.TriPlusLC_PanelControl_ReadBarcode);
			// Handled keeps the parent control from also answering F1.
			hevent.Handled = true;
		}

		#endregion
	}

}
