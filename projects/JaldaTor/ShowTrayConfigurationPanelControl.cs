using System;
using System.Windows.Forms;



namespace JaldaTor
{
    /// <summary>
    /// Panel control for show tray configuration
    /// </summary>
    public class ShowTrayConfigurationPanelControl : BasePanelControl
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ShowTrayConfigurationPanelControl()
        {
            // The text is read from the resources once, here, so it follows the UI culture in
            // effect when the control is built. A later culture change does not relabel the
            // button.
            SetButtonText(LCTriPlusRSHResources.ShowTrayConfigurationPanelControlButtonText);
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// On click on button, call appropriate command
        /// </summary>
        protected override void LaunchCommand()
        {
            // The button click goes through the shared command manager's click handler, so panel
            // and window use the same code. This control is the sender, and EventArgs.Empty is
            // passed because no extra data is needed.
            m_DirectControlCommandManager.buttonShowTrayConfiguration_Click(this, EventArgs.Empty);
        }

        /// <summary>
        ///  quand l'utilisateur appuie sur F1, on affiche l'aide pour cet item de menu
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Overriding without calling the base method means HelpRequested subscribers on this
            // control are not raised.
            Brimerel.TriPlusII.Utilities.HelpUtility.OpenHelp(this, Brimerel.TriPlusII.Utilities.HelpTopicIDs.TriPlusLC_PanelControl_ShowTrayConfiguration);
            // Marking the event handled stops it bubbling up to the parent, which would otherwise
            // open a second help topic.
            hevent.Handled = true;
        }

        #endregion
    }

}
