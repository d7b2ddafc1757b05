using System;
using System.Windows.Forms;



namespace JaldaTor
{
	/// <summary>
	/// Panel control for StopSampler operation
	/// </summary>
	public class StopSamplerOperationPanelControl : BasePanelControl
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public StopSamplerOperationPanelControl()
		{
			// The label is resolved once, at construction, in the UI culture current then.
			SetButtonText(LCTriPlusRSHResources.StopSamplerOperationPanelControlButtonText);
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// On click on button, call appropriate command
		/// </summary>
		protected override void LaunchCommand()
		{
			// The stop action goes through the command manager's click handler. This control is
			// the sender and no event data is passed.
			m_DirectControlCommandManager.buttonStopSamplerOperation_Click(this, EventArgs.Empty);
		}

		/// <summary>
		///  quand l'utilisateur appuie sur F1, on affiche l'aide pour cet item de menu
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// Without a base call, HelpRequested handlers on this control are not raised.
			Brimerel.TriPlusII.Utilities.HelpUtility.OpenHelp(this, Brimerel.TriPlusII.Utilities.HelpTopicIDs.TriPlusLC_PanelControl_ReadBarcode);
			// Setting Handled stops the F1 request from bubbling to the parent.
			hevent.Handled = true;
		}

		#endregion
	}

}
