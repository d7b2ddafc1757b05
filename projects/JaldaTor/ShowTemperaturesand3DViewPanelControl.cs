using System;
using System.Windows.Forms;




namespace JaldaTor
{
	/// <summary>
	/// Panel control for show farm module temperatures
	/// </summary>
	public class ShowTemperaturesand3DViewPanelControl : BasePanelControl
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ShowTemperaturesand3DViewPanelControl()
		{
			// The label is read once, at construction, from the localized resources.
			SetButtonText(LCTriPlusRSHResources.ShowTemperaturesand3DViewPanelControlButtonText);
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// On click on button, call appropriate command
		/// </summary>
		protected override void LaunchCommand()
		{
			// The command manager's handler opens the view. The sender is this control and no
			// event data is passed.
			m_DirectControlCommandManager.buttonShowTemperaturesAnd3DView_Click(this, EventArgs.Empty);
		}

		/// <summary>
		///  quand l'utilisateur appuie sur F1, on affiche l'aide pour cet item de menu
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// Without a base call, HelpRequested subscribers on this control are not raised.
			Brimerel.TriPlusII.Utilities.HelpUtility.OpenHelp(this, Brimerel.TriPlusII.Utilities.HelpTopicIDs.TriPlusLC_PanelControl_ReadBarcode);
			// Handled keeps the request from bubbling to parent controls.
			hevent.Handled = true;
		}

		#endregion
	}
}
