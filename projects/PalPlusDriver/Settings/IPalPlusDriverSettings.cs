/*
 * Driver settings for the robot information center: the list of panels, a pop-up visibility for
 * each panel, and switches for showing the center and for simulated notification updates.
 */
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Settings
{
    public interface IPalPlusDriverSettings
    {
        IEnumerable<string> GetRobotInformationCenterPanels();
        InformationCenterPanelVisibility GetRobotInformationCenterPopUpVisiblity(string robotInformationPanel);
        bool SetRobotInformationCenterPopUpVisibility(string robotInformationPanel, InformationCenterPanelVisibility visibility);
        bool ShowRobotInformationCenter { get; set; }
        bool EnableSimulatedNotificationUpdates { get; set; }
    }

    public enum InformationCenterPanelVisibility
    {
        Disabled,
        WithoutPopUp,
        WithPopUp,
        WithPopUpOnErrorOnly,
        /// <summary>
        /// Default and NewItemsOnly share the value of WithPopUp, so once a value is stored they
        /// cannot be told apart from it.
        /// </summary>
        Default = WithPopUp,
        NewItemsOnly = WithPopUp,
        OnlyWhenThereAreErrors = WithPopUpOnErrorOnly,
        Hide = Disabled,
        Never = Disabled
    }

}
