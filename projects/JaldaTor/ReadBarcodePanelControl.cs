using System;
using System.Windows.Forms;



namespace JaldaTor
{
	/// <summary>
	/// Panel control for Read Barcode
	/// </summary>
	public class ReadBarcodePanelControl : BasePanelControl
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ReadBarcodePanelControl()
		{
			// The label is read from the localized resources once, when the control is built.
			SetButtonText(LCTriPlusRSHResources.ReadBarcodePanelControlButtonText);
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// On click on button, call appropriate command
		/// </summary>
		protected override void LaunchCommand()
		{
			// The command manager's barcode handler does the work. This control is the sender and
			// no event data is passed.
			m_DirectControlCommandManager.buttonReadBarcode_Click(this, EventArgs.Empty);
		}

		/// <summary>
		///  quand l'utilisateur appuie sur F1, on affiche l'aide pour cet item de menu
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// Overriding without the base call means HelpRequested handlers attached here are not
			// raised.
			Brimerel.TriPlusII.Utilities.HelpUtility.OpenHelp(this, Brimerel.TriPlusII.Utilities.HelpTopicIDs.TriPlusLC_PanelControl_ReadBarcode);
			// Handled stops the parent from opening help of its own.
			hevent.Handled = true;
		}

		#endregion
	}

}
