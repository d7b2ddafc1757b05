using System;
using System.Windows.Forms;



namespace JaldaTor
{
	/// <summary>
	/// Panel control for Clean LC Injector
	/// </summary>
	public class CleanLCInjectorPanelControl : BasePanelControl
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public CleanLCInjectorPanelControl()
		{
			// The label is read once from the localized resources, when the control is created.
			SetButtonText(LCTriPlusRSHResources.CleanLCInjectorPanelControlButtonText);
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// On click on button, call appropriate command
		/// </summary>
		protected override void LaunchCommand()
		{
			// The command manager's injector cleaning handler runs the action. This control is the
			// sender and EventArgs.Empty is the data.
			m_DirectControlCommandManager.buttonCleanLCInjector_Click(this, EventArgs.Empty);
		}

		/// <summary>
		///  quand l'utilisateur appuie sur F1, on affiche l'aide pour cet item de menu
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// The base method is not called, so subscribers to this control's HelpRequested event
			// are skipped.
			Brimerel.TriPlusII.Utilities.HelpUtility.OpenHelp(this, Brimerel.TriPlusII.Utilities.HelpTopicIDs.TriPlusLC_PanelControl_CleanLCInjector);
			// Handled keeps the parent control from also opening help.
			hevent.Handled = true;
		}

		#endregion
	}

}
