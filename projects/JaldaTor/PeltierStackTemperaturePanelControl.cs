using System;
using System.Collections.Generic;
using System.Windows.Forms;



namespace JaldaTor
{
	/// <summary>
	/// Panel control for show Peltier Stack Temperature
	/// </summary>
	public class PeltierStackTemperaturePanelControl : BasePanelControl
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public PeltierStackTemperaturePanelControl()
		{
			// The label is resolved once, at construction, from the localized resources.
			SetButtonText(LCTriPlusRSHResources.PeltierStackTemperaturePanelControlButtonText);
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// On click on button, call appropriate command
		/// </summary>
		protected override void LaunchCommand()
		{
			// The command manager's temperature handler runs the action, with this control as
			// sender and EventArgs.Empty as data.
			m_DirectControlCommandManager.buttonPeltierStackTemperature_Click(this, EventArgs.Empty);
		}

		/// <summary>
		///  quand l'utilisateur appuie sur F1, on affiche l'aide pour cet item de menu
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// The base is skipped here, so HelpRequested handlers attached to this control never
			// run.
			Brimerel.TriPlusII.Utilities.HelpUtility.OpenHelp(this, Brimerel.TriPlusII.Utilities.HelpTopicIDs.TriPlusLC_PanelControl_PeltierStackTemperature);
			// Setting Handled stops the request reaching parent controls, so only this topic
			// opens.
			hevent.Handled = true;
		}

		#endregion
	}

}
