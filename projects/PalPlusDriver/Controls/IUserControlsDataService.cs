/*
 * Declares the service that user controls use to load and save their configuration data and to get
 * data collectors for the status controls. Most getters return a UserControlDataPacket, and each
 * typed getter marked Obsolete has a packet getter beside it that replaces it. Each collector
 * getter takes an activate flag. The client configuration comes back as an exchange package
 * instead of a control packet.
 */
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Controls
{
    public interface IUserControlsDataService
    {
        void SaveUserControlData(UserControlDataPacket resultDataPacket);

        UserControlDataPacket GetMethodEditorConfigurationPacket(string methodName);
        [Obsolete("Use GetMethodEditorConfigurationPackage and SetConfiguration on the control instead.")]
        MethodEditorConfigurations.MethodEditorConfiguration GetMethodEditorConfiguration(string methodName);

        UserControlDataPacket GetTrayConfigurationPacket();

        UserControlDataPacket GetValveDriveConfigurationPacket();
        UserControlDataPacket GetValveDriveConfigurationPacket(List<string> configurations);

        [Obsolete("Use GetTrayConfigurationPackage and SetConfiguration on the control instead.")]
        TrayConfigurations.TrayConfiguration GetTrayConfiguration();
        /// <summary>
        /// Tool-specific getters take the tool as a Uri, while GetToolsConfigurationPacket takes no
        /// argument.
        /// </summary>
        UserControlDataPacket GetToolConfigurationPacket(Uri toolToConfigure);
        UserControlDataPacket GetToolsConfigurationPacket();

        /// <summary>
        /// Unlike the typed tray, method editor and syringe exchange getters, this typed tool
        /// getter carries no Obsolete mark.
        /// </summary>
        ToolConfigurations.ToolUpdateConfiguration GetToolConfiguration(Uri toolToConfigure);

        UserControlDataPacket GetSyringeExchangeConfigurationPacket(Uri toolToConfigure);
        [Obsolete("Use GetSyringeExchangeConfigurationPackage and SetConfiguration on the control instead.")]
        ToolConfigurations.SyringeExchangeConfiguration GetSyringeExchangeConfiguration(Uri toolToConfigure);

        DataExchange.ExchangeDataPackage GetClientConfiguration();
        // Controls for direct control

        ControlDataCollector GetSchedulerStatusCollector(bool activate);
        ControlDataCollector GetTrayStatusCollector(bool activate);
        ControlDataCollector GetTemperatureChartControlCollector(bool activate);
        ControlDataCollector GetValveDrivesControlCollector(bool activate);
        ControlDataCollector GetToolStatusControlCollector(bool activate);

    }
}
