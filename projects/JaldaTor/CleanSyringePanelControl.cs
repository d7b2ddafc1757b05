using System;
using System.Windows.Forms;



namespace JaldaTor
{
	/// <summary>
	/// Panel control for Clean Syringe 
	/// </summary>
	public class CleanSyringePanelControl : BasePanelControl
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public CleanSyringePanelControl()
		{
			// The label is taken once from the localized resources, when the control is created.
			SetButtonText(LCTriPlusRSHResources.CleanSyringePanelControlButtonText);
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// On click on button, call appropriate command
		/// </summary>
		protected override void LaunchCommand()
		{
			// The command manager's syringe handler does the work. The sender is this control and
			// no event data is passed.
			m_DirectControlCommandManager.buttonCleanSyringe_Click(this, EventArgs.Empty);
		}

		/// <summary>
		///  quand l'utilisateur appuie sur F1, on affiche l'aide pour cet item de menu
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// Without a base call, subscribers to this control's HelpRequested event are not
			// raised.
			Brimerel.TriPlusII.Utilities.HelpUtility.OpenHelp(this, Brimerel.TriPlusII.Utilities.HelpTopicIDs.TriPlusLC_PanelControl_CleanInjectorSyringe);
			// Handled keeps the parent control from also answering F1.
			hevent.Handled = true;
		}

		#endregion
	}

}
