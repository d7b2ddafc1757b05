/*
 * Presents the network settings as a five-row list and forwards user input to
 * SetupNetworkScreenModel. Property-change notifications from the model refill captions, values
 * and read-only flags, and restore the remembered selection. A DHCP click writes into the model's
 * settings directly. Clicks on the three address rows ask the model to open the address entry
 * screen, whose result reaches the view through the next NetworkSettings notification.
 */
using System;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public partial class SetupNetworkScreenView : ApplicationScreenViewBase
    {
        private static readonly NLog.Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.SetupNetworkScreenView");

        private readonly CheckListViewItem dhcp;
        private readonly TextListViewItem ipAddress;
        private readonly TextListViewItem subnetMask;        
        private readonly TextListViewItem defaultGateway;
        private readonly TextListViewItem macAddress;

        public SetupNetworkScreenView()
        {
            InitializeComponent();
            UseScreenControlNavigation = false;

            // The rows are added in a fixed order: 0 DHCP, 1 IP address, 2 subnet mask, 3 gateway,
            // 4 MAC. SelectedFieldIndex in the model refers to these positions.
            dhcp = new CheckListViewItem();
            dhcp.Click += HandleDhcpEdited;
            dhcp.SelectionChanged += HandleSelectionChanged;
            networkSettingsList.AddItem(dhcp);
            
            ipAddress = new TextListViewItem();
            ipAddress.Click += HandleIpAddressEdited;
            ipAddress.SelectionChanged += HandleSelectionChanged;
            networkSettingsList.AddItem(ipAddress);
            
            subnetMask = new TextListViewItem();
            subnetMask.Click += HandleSubnetMaskEdited;
            subnetMask.SelectionChanged += HandleSelectionChanged;
            networkSettingsList.AddItem(subnetMask);

            defaultGateway = new TextListViewItem();
            defaultGateway.Click += HandleDefaultGatewayEdited;
            defaultGateway.SelectionChanged += HandleSelectionChanged;
            networkSettingsList.AddItem(defaultGateway);

            // The MAC row gets no click or selection handler, so it cannot be edited from here and
            // selecting it does not update SelectedFieldIndex.
            macAddress = new TextListViewItem();
            networkSettingsList.AddItem(macAddress);

            networkSettingsList.Font = DefaultFontRegular;
            infoTextLabel.Font = DefaultFontRegular;
            infoTextLabel.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Null when no model, or a model of another type, is bound.
        /// </summary>
        public SetupNetworkScreenModel SetupNetworkScreenModel
        {
            get { return ScreenModel as SetupNetworkScreenModel; }
        }

        /// <summary>
        /// Handles the model's three notification names plus "CanBeEdited". List updates are
        /// suspended first, so all row changes are made as one batch before ResumeUpdates.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            networkSettingsList.SuspendUpdates();

            if (e.PropertyName.Equals(SetupNetworkScreenModel.NetworkSettingsChanged))
            {
                // Captions are reassigned on every NetworkSettings notification, and the MAC row
                // is always set read-only.
                dhcp.Caption = Resources.TerminalResources.FieldName_Dhcp;
                ipAddress.Caption = Resources.TerminalResources.FieldName_IpAddress;
                subnetMask.Caption = Resources.TerminalResources.FieldName_SubnetMask;
                defaultGateway.Caption = Resources.TerminalResources.FieldName_DefaultGateway;
                macAddress.Caption = Resources.TerminalResources.FieldName_MacAddress;
                macAddress.IsReadOnly = true;
                
                if (SetupNetworkScreenModel.NetworkSettings != null)
                {
                    dhcp.DataObject = SetupNetworkScreenModel.NetworkSettings;
                    dhcp.Value = SetupNetworkScreenModel.NetworkSettings.UseDHCP;
                    dhcp.IsReadOnly = !SetupNetworkScreenModel.CanBeEdited;

                    ipAddress.DataObject = SetupNetworkScreenModel.NetworkSettings;
                    ipAddress.Value = SetupNetworkScreenModel.NetworkSettings.IPAddress.ToString();
                    // Address rows are read-only when the user may not edit or DHCP is on, e.g. an
                    // administrator gets editable rows with DHCP off and locked ones with DHCP on.
                    ipAddress.IsReadOnly = !SetupNetworkScreenModel.CanBeEdited || SetupNetworkScreenModel.NetworkSettings.UseDHCP;

                    subnetMask.DataObject = SetupNetworkScreenModel.NetworkSettings;
                    subnetMask.Value = SetupNetworkScreenModel.NetworkSettings.SubnetMask.ToString();
                    subnetMask.IsReadOnly = !SetupNetworkScreenModel.CanBeEdited || SetupNetworkScreenModel.NetworkSettings.UseDHCP;

                    defaultGateway.DataObject = SetupNetworkScreenModel.NetworkSettings;
                    defaultGateway.Value = SetupNetworkScreenModel.NetworkSettings.DefaultGateway.ToString();
                    defaultGateway.IsReadOnly = !SetupNetworkScreenModel.CanBeEdited || SetupNetworkScreenModel.NetworkSettings.UseDHCP;

                    macAddress.DataObject = SetupNetworkScreenModel.NetworkSettings;
                    macAddress.Value = SetupNetworkScreenModel.NetworkSettings.MacAddress;
                }
                else
                {
                    // Without settings the editable rows are locked but keep their previous
                    // values.
                    dhcp.IsReadOnly = true;
                    ipAddress.IsReadOnly = true;
                    subnetMask.IsReadOnly = true;
                    defaultGateway.IsReadOnly = true;
                }
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                // Applies one flag to every row, MAC included, without the DHCP rule. That rule is
                // applied again on the next NetworkSettings notification or DHCP click.
                foreach (FormattedListViewItem item in networkSettingsList.Items)
                {
                    item.IsReadOnly = !SetupNetworkScreenModel.CanBeEdited;
                }
                // Restores the remembered row so the selection survives the refresh.
                networkSettingsList.SelectedIndex = SetupNetworkScreenModel.SelectedFieldIndex;
            }
            else if (e.PropertyName.Equals(SetupNetworkScreenModel.InfoTextChanged))
            {
                infoTextLabel.Text = SetupNetworkScreenModel.InfoText;
                networkSettingsList.SelectedIndex = SetupNetworkScreenModel.SelectedFieldIndex;
            }
            else if (e.PropertyName.Equals(SetupNetworkScreenModel.EditingCancelled))
            {
                // Each row is cast to ParameterFormattedListViewItem, and any row still editing
                // has its edit cancelled.
                foreach (ParameterFormattedListViewItem parameterItem in networkSettingsList.Items)
                {
                    if (parameterItem.IsEditing)
                    {
                        parameterItem.CancelEdit();
                    }
                }
            }

            networkSettingsList.ResumeUpdates(true);
        }

        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            // Stores the current row index in the model, so later notifications can restore it.
            SetupNetworkScreenModel.SelectedFieldIndex = networkSettingsList.SelectedIndex;
        }

        /// <summary>
        /// Called when the DHCP settings has been edited.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void HandleDhcpEdited(object sender, EventArgs e)
        {
            var dhcpItem = sender as CheckListViewItem;
            if (dhcpItem != null)
            {
                // Writes the checkbox state into the model's NetworkSettings; it is persisted only
                // when the model saves.
                SetupNetworkScreenModel.NetworkSettings.UseDHCP = dhcpItem.Value;

                // Recomputes the address rows' read-only flags with the same rule as the
                // NetworkSettings notification, e.g. ticking DHCP locks all three.
                ipAddress.IsReadOnly = !SetupNetworkScreenModel.CanBeEdited || SetupNetworkScreenModel.NetworkSettings.UseDHCP;
                subnetMask.IsReadOnly = !SetupNetworkScreenModel.CanBeEdited || SetupNetworkScreenModel.NetworkSettings.UseDHCP;
                defaultGateway.IsReadOnly = !SetupNetworkScreenModel.CanBeEdited || SetupNetworkScreenModel.NetworkSettings.UseDHCP;
            }
        }

        /// <summary>
        /// Called when the IpAddress has been edited.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void HandleIpAddressEdited(object sender, EventArgs e)
        {
            if (sender is TextListViewItem)
            {
                // The model checks permission, loaded settings and DHCP itself before opening the
                // entry screen.
                SetupNetworkScreenModel.EditIpAddress();
            }
        }

        /// <summary>
        /// Called when the SubnetMask has been edited.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void HandleSubnetMaskEdited(object sender, EventArgs e)
        {
            if (sender is TextListViewItem)
            {
                // Same flow as the IP address row, for the subnet mask.
                SetupNetworkScreenModel.EditSubNetMask();
            }
        }

        /// <summary>
        /// Called when the DefaultGateway has been edited.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void HandleDefaultGatewayEdited(object sender, EventArgs e)
        {
            if (sender is TextListViewItem)
            {
                // Same flow as the IP address row, for the default gateway.
                SetupNetworkScreenModel.EditDefaultGateway();
            }
        }
    }
}
