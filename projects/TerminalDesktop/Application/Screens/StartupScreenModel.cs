/*
 * Supplies the product ID, serial number and software version shown on the startup screen. When
 * the screen is shown, the system information is read from the data service. If that read fails
 * with PalOperationFailedException, SystemInformation.Undefined is used instead. One change
 * notification per property is then raised so the view reads the values.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// The screen model for startup task.
    /// </summary>
    public class StartupScreenModel : ApplicationScreenModelBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.StartupScreenModel");
        /// <summary>
        /// Property names sent in the change notifications from HandleScreenShown.
        /// </summary>
        public const string ProductIdChanged = "ProductId";
        public const string SerialNumberChanged = "SerialNumber";
        public const string SoftwareVersionChanged = "SoftwareVersion";
        /// <summary>
        /// Null until the screen is shown, so all three properties return empty strings before
        /// that.
        /// </summary>
        private ISystemInformation systemInformation;

        public StartupScreenModel()
        {
        }

        public override string StatusText
        {
            get { return TerminalResources.StatusText_Startup; }
        }

        public string ProductId
        {
            get { return systemInformation != null ? (systemInformation.ProductId ?? String.Empty) : string.Empty; }
        }

        public string SerialNumber
        {
            get { return systemInformation != null ? (systemInformation.SerialNumber ?? String.Empty) : string.Empty; }
        }

        public string SoftwareVersion
        {
            // The version object is converted with ToString, and a null result becomes an empty
            // string.
            get { return systemInformation != null ? (systemInformation.SoftwareVersion.ToString() ?? String.Empty) : string.Empty; }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            try
            {
                systemInformation = Controller.MachineServices.DataService.GetSystemInformation();
            }
            catch (PalOperationFailedException ex)
            {
                logger.Error(CultureInfo.InvariantCulture, "Can not access machine resoures: " + ex.Message);
                // After a failed read, the properties return whatever Undefined holds instead of
                // empty strings.
                systemInformation = SystemInformation.Undefined;
            }

            OnPropertyChanged(ProductIdChanged);
            OnPropertyChanged(SerialNumberChanged);
            OnPropertyChanged(SoftwareVersionChanged);
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
        }
    }
}
