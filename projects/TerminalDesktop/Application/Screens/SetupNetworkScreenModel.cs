/*
 * Shows the terminal's network settings and lets users with enough rights change them. The
 * settings are read from the maintenance service through LoadSystemSettings, which also keeps a
 * text snapshot of DHCP, IP address, subnet mask and gateway. Editing an address opens a separate
 * four-part entry screen tagged with an AddressType. When this screen is activated again, the
 * returned numbers are written into the loaded NetworkSettings. SaveNetworkSettings compares those
 * settings with the snapshot, writes them only if something differs, then reloads and returns to
 * the previous screen.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Model bound to SetupNetworkScreenView, which listens for the property-name constants below
    /// and reads NetworkSettings, InfoText, CanBeEdited and SelectedFieldIndex.
    /// </summary>
    public class SetupNetworkScreenModel : ApplicationScreenModelBase
    {
        /// <summary>
        /// Property Name for notifications about changes in NetworkSettings
        /// </summary>
        internal const string NetworkSettingsChanged = "NetworkSettings";

        /// <summary>
        /// Property Name for notifications about changes in InfoText
        /// </summary>
        internal const string InfoTextChanged = "InfoText";

        /// <summary>
        /// Property name for notifications about cancelling an edit process
        /// </summary>
        internal const string EditingCancelled = "EditingCancelled";

        private static readonly NLog.Logger logger = LogManager.GetLogger(typeof(SetupNetworkScreenModel).FullName);

        private string infoText;
        private bool isInEditMode;
        private int selectedFieldIndex;
        /// <summary>
        /// Last result of GetSystemSettings. It is null until loaded or after a failed read, which
        /// makes NetworkSettings null and turns the edit methods into no-ops.
        /// </summary>
        private SystemSettings systemSettings;
        private IUserAction defaultAction;

        /// <summary>
        /// The same instance is handed to ActivatePreviousScreen. IsClosed is set after an address
        /// entry returns and on save, but not by the back button.
        /// </summary>
        private readonly TaskListScreenModel.TaskStatus taskStatus = new TaskListScreenModel.TaskStatus();
        private readonly IPAddress emptyIpAddress = new IPAddress(0);

        /// <summary>
        /// Snapshot taken in LoadSystemSettings. Addresses are kept as their ToString text, so
        /// SaveNetworkSettings detects changes by comparing text.
        /// </summary>
        private bool oldUseDhcp;
        private string oldIPAddress;
        private string oldSubnetMask;
        private string oldDefaultGateway;

        /// <summary>
        /// Passed to the entry screen as its context and returned with its result, so
        /// HandleScreenActivated knows which field the numbers belong to.
        /// </summary>
        private enum AddressType
        {
            IpAddress,
            SubnetMask,
            DefaultGateway
        }

        public SetupNetworkScreenModel()
        {
        }

        public override string StatusText
        {
            get { return TerminalResources.StatusText_SetupNetwork; }
        }

        public string InfoText
        {
            get { return infoText ?? String.Empty; }
        }

        public override IUserAction DefaultUserAction
        {
            get { return defaultAction; }
        }

        public bool IsInEditMode
        {
            get { return isInEditMode; }
            set
            {
                if (value != isInEditMode)
                {
                    isInEditMode = value;
                    OnActionsChanged(EventArgs.Empty);
                }
            }
        }

        public NetworkSettings NetworkSettings
        {
            // Null whenever systemSettings is null, so every caller below checks it before use.
            get { return systemSettings == null ? null : systemSettings.Network; }
        }

        public int SelectedFieldIndex
        {
            get { return selectedFieldIndex; }
            set { selectedFieldIndex = value; }
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // Settings are loaded first, so CanBeEdited and InfoText are known before the default
            // action exists; DefaultUserAction is null until this runs.
            LoadSystemSettings();
            defaultAction = new SaveNetworkSettingsUserAction(this, new string[0]);
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Only activations carrying a ScreenEventArgs with a structured-number result are
            // handled; any other activation leaves the settings untouched.
            var activationEventArgs = e as ScreenEventArgs;
            if (activationEventArgs != null)
            {
                var structured = activationEventArgs.Result as AbstractStructuredNumberScreenModel.EnterStructuredNumberScreenResult;
                if (structured != null)
                {
                    // Context is the AddressType the edit method passed in, so one result type can
                    // target any of the three fields.
                    switch ((AddressType)structured.Context)
                    {
                        case AddressType.IpAddress:
                            NetworkSettings.IPAddress = IPAddress.Parse(string.Join(".", structured.Number.Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray()));
                            break;
                        case AddressType.SubnetMask:
                            NetworkSettings.SubnetMask = IPAddress.Parse(string.Join(".", structured.Number.Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray()));
                            break;
                        case AddressType.DefaultGateway:
                            NetworkSettings.DefaultGateway = IPAddress.Parse(string.Join(".", structured.Number.Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray()));
                            break;
                    }

                    taskStatus.IsClosed = true;
                }
            }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            var localController = Controller;
            // Without a controller nothing happens here, not even the notifications.
            if (localController == null)
            {
                return;
            }
            OnPropertyChanged(InfoTextChanged);
            OnPropertyChanged(NetworkSettingsChanged);
            if (NetworkSettings == null || NetworkSettings.IPAddress.Equals(emptyIpAddress))
            {
                ScreenHelper.ShowInfoDialog(localController.TerminalShell,
                                            localController.DefaultDialogTitle,
                                            ModelTranslations.FormatMessage(MessagesKeys.MessageNetworkCableMissing, new object[0]));
            }
            OnActionsChanged(EventArgs.Empty);
        }

        public void EditIpAddress()
        {
            var localController = Controller;
            if (localController == null)
            {
                return;
            }
            // Editing requires permission, loaded settings and DHCP off; otherwise the click is
            // ignored.
            if (CanBeEdited && NetworkSettings != null && !NetworkSettings.UseDHCP)
            {
                string[] seglist = NetworkSettings.IPAddress.ToString().Split('.');
                if (seglist.Count() == 4)
                {
                    var enterStructuredNumberScreenModel = new EnterIPaddressScreenModel( 
                        new int[]
                            {
                                Convert.ToInt32(seglist[0], CultureInfo.InvariantCulture),
                                Convert.ToInt32(seglist[1], CultureInfo.InvariantCulture),
                                Convert.ToInt32(seglist[2], CultureInfo.InvariantCulture),
                                Convert.ToInt32(seglist[3], CultureInfo.InvariantCulture)
                            },
                            AddressType.IpAddress);
                    enterStructuredNumberScreenModel.OverrideStatusText(TerminalResources.StatusText_EnterIpAddress);
                    // The entry screen is pushed on top, and its result comes back through
                    // HandleScreenActivated tagged AddressType.IpAddress.
                    localController.ActivateNextScreen(new EnterIPaddressScreenView(), enterStructuredNumberScreenModel);
                }
            }
        }

        public void EditSubNetMask()
        {
            var localController = Controller;
            if (localController == null)
            {
                return;
            }
            if (CanBeEdited && NetworkSettings != null && !NetworkSettings.UseDHCP)
            {
                string[] seglist = NetworkSettings.SubnetMask.ToString().Split('.');
                if (seglist.Count() == 4)
                {
                    var enterStructuredNumberScreenModel = new EnterIPaddressScreenModel( 
                        new int[]
                            {
                                Convert.ToInt32(seglist[0], CultureInfo.InvariantCulture),
                                Convert.ToInt32(seglist[1], CultureInfo.InvariantCulture),
                                Convert.ToInt32(seglist[2], CultureInfo.InvariantCulture),
                                Convert.ToInt32(seglist[3], CultureInfo.InvariantCulture)
                            },
                            AddressType.SubnetMask);
                    enterStructuredNumberScreenModel.OverrideStatusText(TerminalResources.StatusText_EnterSubnetMask);
                    localController.ActivateNextScreen(new EnterIPaddressScreenView(), enterStructuredNumberScreenModel);
                }
            }
        }

        public void EditDefaultGateway()
        {
            var localController = Controller;
            if (localController == null)
            {
                return;
            }
            if (CanBeEdited && NetworkSettings != null && !NetworkSettings.UseDHCP)
            {
                string[] seglist = NetworkSettings.DefaultGateway.ToString().Split('.');
                if (seglist.Count() == 4)
                {
                    var enterStructuredNumberScreenModel = new EnterIPaddressScreenModel( 
                        new int[]
                            {
                                Convert.ToInt32(seglist[0], CultureInfo.InvariantCulture),
                                Convert.ToInt32(seglist[1], CultureInfo.InvariantCulture),
                                Convert.ToInt32(seglist[2], CultureInfo.InvariantCulture),
                                Convert.ToInt32(seglist[3], CultureInfo.InvariantCulture)
                            },
                            AddressType.DefaultGateway);
                    enterStructuredNumberScreenModel.OverrideStatusText(TerminalResources.StatusText_EnterDefaultGateway);
                    localController.ActivateNextScreen(new EnterIPaddressScreenView(), enterStructuredNumberScreenModel);
                }
            }
        }

        /// <summary>
        /// Writes only when the user may edit and a value differs from the snapshot. Reloading and
        /// navigating back happen whenever a controller exists: for read-only users, for unchanged
        /// settings and after a failed write.
        /// </summary>
        public void SaveNetworkSettings()
        {
            var localController = Controller;
            if (localController == null)
            {
                return;
            }
            if (CanBeEdited)
            {
                try
                {
                    if (systemSettings != null)
                    {
                        logger.Info(CultureInfo.InvariantCulture, "New IP Address: " + systemSettings.Network.IPAddress);
                        // Any single difference triggers the write, e.g. turning DHCP on with the
                        // same addresses. When nothing differs, there is no service call and no
                        // dialog.
                        if (systemSettings.Network.UseDHCP != oldUseDhcp ||
                            (!systemSettings.Network.IPAddress.ToString().Equals(oldIPAddress)) ||
                            (!systemSettings.Network.SubnetMask.ToString().Equals(oldSubnetMask)) ||
                            (!systemSettings.Network.DefaultGateway.ToString().Equals(oldDefaultGateway)))
                        {
                            localController.MachineServices.MaintenanceService.SetSystemSettings(systemSettings);
                            ScreenHelper.ShowInfoDialog(localController.TerminalShell, localController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageChangedNetworkSettings, new object[0]));
                        }
                    }
                }
                catch (PalException ex)
                {
                    logger.Error(CultureInfo.InvariantCulture, "Error while saving network settings: " + ex.Message);
                    ScreenHelper.ShowErrorDialog(localController.TerminalShell, TerminalResources.DialogTitle_SetupNetwork, ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed, new object[0]));
                }
            }
            // Reloading refreshes the snapshot and replaces systemSettings with what the service
            // now returns, so edits that were not written are dropped.
            LoadSystemSettings();
            taskStatus.IsClosed = true;
            localController.ActivatePreviousScreen(taskStatus);
        }

        /// <summary>
        /// Reads the settings, records the comparison snapshot and derives CanBeEdited and the info
        /// text. A null result or a PalException makes the screen read-only; the exception also
        /// sets systemSettings to null.
        /// </summary>
        private void LoadSystemSettings()
        {
            var localController = Controller;
            if (localController == null)
            {
                return;
            }
            try
            {
                systemSettings = localController.MachineServices.MaintenanceService.GetSystemSettings();
                if (systemSettings != null)
                {
                    oldUseDhcp = systemSettings.Network.UseDHCP;
                    oldIPAddress = systemSettings.Network.IPAddress.ToString();
                    oldSubnetMask = systemSettings.Network.SubnetMask.ToString();
                    oldDefaultGateway = systemSettings.Network.DefaultGateway.ToString();
                    // The bitwise test passes if the role has either the Service or the
                    // Administrator flag, e.g. a role with only Service may edit.
                    CanBeEdited = (localController.UserRole & (AccessLevels.Service | AccessLevels.Administrator)) > 0;
                }
                else
                {
                    CanBeEdited = false;
                }
            }
            catch (PalException ex)
            {
                logger.ErrorException("Error while reading system settings.", ex);
                systemSettings = null;
                CanBeEdited = false;
            }

            // The info text follows CanBeEdited, so a failed read also shows the inspect-only
            // text.
            infoText = CanBeEdited ? TerminalResources.InfoText_SetupNetwork : TerminalResources.InfoText_InspectNetworkSettings;
        }

        /// <summary>
        /// Ignored while a row is being edited. Otherwise it returns with the shared task status,
        /// which is not marked closed here.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            var localController = Controller;
            if (localController == null || IsInEditMode)
            {
                return;
            }
            localController.ActivatePreviousScreen(taskStatus);
        }

        /// <summary>
        /// Home acts like Back on this screen, including the edit-mode block.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            if (IsInEditMode)
            {
                return;
            }
            HandleBackButtonPressed();
        }

        /// <summary>
        /// Stop and the two-button combination are also suppressed during editing and are otherwise
        /// left to the base class.
        /// </summary>
        public override void HandleStopButtonPressed()
        {
            if (IsInEditMode)
            {
                return;
            }
            base.HandleStopButtonPressed();
        }

        public override void HandleBothFunctionButtonsPressed()
        {
            if (IsInEditMode)
            {
                return;
            }
            base.HandleBothFunctionButtonsPressed();
        }

        /// <summary>
        /// Raises EditingCancelled only in edit mode; the view reacts by cancelling whichever row
        /// is being edited.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            if (isInEditMode)
            {
                OnPropertyChanged(EditingCancelled);
            }
        }
    }
}
