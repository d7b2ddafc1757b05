/*
 * Backs the About screen. When the screen is created it reads the machine's system information
 * once. Each time the screen is shown it picks a logo by the type of the default robot arm,
 * rebuilds a list of caption/value rows, adds the IP address when system settings can be read, and
 * raises the "Info" change that the view redraws from. Rows can carry their own visibility check,
 * which the view evaluates while filling its list, so the build row appears only for the Service
 * role. The Next action, offered only to that role, opens the module versions screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using NLog;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	public class AboutScreenModel : ApplicationScreenModelBase
	{
		/// <summary>
		/// One caption/value row. Its visibility is a delegate that is evaluated on every read of
		/// IsAvailable and defaults to always visible.
		/// </summary>
		public class AboutScreenVersionInfo
		{
			private Func<bool> isAvailable = new Func<bool>(() => { return true; });

			public AboutScreenVersionInfo()
			{
				// Empty strings let rows for undefined system information show a blank value
				// instead of null.
				VersionDescription = string.Empty;
				VersionInfo = string.Empty;
			}

			public string VersionDescription { get; set; }

			public string VersionInfo { get; set; }

			public bool IsAvailable { get { return isAvailable(); } }

			/// <summary>
			/// Write-only. It replaces the visibility check, so a row can depend on live state such
			/// as the current user role.
			/// </summary>
			public Func<bool> IsAvailableMethod
			{
				set { isAvailable = value; }
			}
		}

		public AboutScreenModel()
		{
			// The availability lambda reads the controller's role when it is asked, not at
			// construction, so the answer follows the current role.
			NextPageUserAction = new GenericUserAction { Name = "Next", Text = TerminalResources.MenuItem_NextStep, IsAvailableMethod = () => HasRequiredAccessLevel(AccessLevels.Service), IsExecutableMethod = () => true, ActionMethod = () => ExcuteNextPage() };
		}

		/// <summary>
		/// True only when a controller exists and its UserRole shares at least one bit with
		/// Service. This gates the change-set row.
		/// </summary>
		private bool IsChangeSetVisible()
		{
			var controller = Controller;
			if (controller == null)
				return false;

			return (controller.UserRole & AccessLevels.Service) > 0;
		}

		public bool ShowCopyrightInformation
		{
			get { return TerminalSettings.Instance.ScreenConfiguration.ShowCopyright; }
		}

		public IUserAction NextPageUserAction { get; private set; }

		public Image LogoImage { get; private set; }

		public IEnumerable<AboutScreenVersionInfo> VersionInformations
		{
			get
			{
				return versionInformations;
			}
		}

		public override string StatusText
		{
			get { return TerminalResources.StatusText_About; }
		}

		/// <summary>
		/// Holds the same name that the view compares against in HandlePropertyChanged.
		/// HandleScreenShown passes the literal "Info" rather than this constant.
		/// </summary>
		public const string InfoChanged = "Info";

		protected override void HandleScreenShown(object sender, EventArgs e)
		{
			var controller = Controller;
			if (controller == null)
				return;

			// The logo is chosen by the runtime type of the default robot arm model. Any other
			// type, including null, falls back to the generic logo.
			if (controller.DefaultRobotArmModel is RobotArmLsiModel)
				LogoImage = controller.ImageLocator.GetImageByName("AboutScreenLogoLSI");
			else if (controller.DefaultRobotArmModel is RobotArmDsiModel)
				LogoImage = controller.ImageLocator.GetImageByName("AboutScreenLogoDSI");
			else if (controller.DefaultRobotArmModel is RobotArmRsiModel)
				LogoImage = controller.ImageLocator.GetImageByName("AboutScreenLogoRSI");
			else
				LogoImage = controller.ImageLocator.GetImageByName("AboutScreenLogo");

			// Cleared first so that showing the screen again does not duplicate rows.
			versionInformations.Clear();
			// Undefined marks a failed read in HandleScreenCreated. In that case only captions are
			// listed, with empty values and no serial number row.
			if (systemInformation != SystemInformation.Undefined)
			{
				versionInformations.Add(new AboutScreenVersionInfo { VersionDescription = TerminalResources.FieldName_DeviceName, VersionInfo = systemInformation.Name });
				versionInformations.Add(new AboutScreenVersionInfo { VersionDescription = TerminalResources.FieldName_ProductVersion, VersionInfo = systemInformation.ProductVersion });
				// Revision is zero-padded to four digits: Major 2, Minor 5, Build 13, Revision 7
				// gives 2.5.13.0007.
				versionInformations.Add(new AboutScreenVersionInfo { VersionDescription = TerminalResources.FieldName_BuildVersion, VersionInfo = string.Format("{0}.{1}.{2}.{3:D4}", systemInformation.SoftwareVersion.Major, systemInformation.SoftwareVersion.Minor, systemInformation.SoftwareVersion.Build, systemInformation.SoftwareVersion.Revision) });

				versionInformations.Add(new AboutScreenVersionInfo { VersionDescription = TerminalResources.FieldName_Build, VersionInfo = systemInformation.ChangeSet, IsAvailableMethod = () => IsChangeSetVisible() });
				versionInformations.Add(new AboutScreenVersionInfo { VersionDescription = TerminalResources.FieldName_SerialNumber, VersionInfo = systemInformation.SerialNumber });
			}
			else
			{
				versionInformations.Add(new AboutScreenVersionInfo { VersionDescription = TerminalResources.FieldName_DeviceName });
				versionInformations.Add(new AboutScreenVersionInfo { VersionDescription = TerminalResources.FieldName_ProductVersion });
				versionInformations.Add(new AboutScreenVersionInfo { VersionDescription = TerminalResources.FieldName_BuildVersion });
				versionInformations.Add(new AboutScreenVersionInfo { VersionDescription = TerminalResources.FieldName_Build, IsAvailableMethod = () => IsChangeSetVisible() });
			}

			// A PalException here only costs the IP row. It is logged as a warning and the screen
			// is still filled.
			SystemSettings systemSettings = null;
			try
			{
				systemSettings = controller.MachineServices.MaintenanceService.GetSystemSettings();
			}
			catch (PalException ex)
			{
				logger.Warn(string.Format("GetSystemSettings failed: Message: {0}, Stack: {1}", ex.Message, ex.StackTrace));
			}
			if (systemSettings != null)
			{
				var ip = systemSettings.Network.IPAddress.ToString();
				versionInformations.Add(new AboutScreenVersionInfo { VersionDescription = TerminalResources.FieldName_IpAddress, VersionInfo = ip });
			}

			// Makes Next the screen's default action.
			DefaultUserAction = NextPageUserAction;

			// Raised last, after the logo and rows are in place, so the view reads a complete
			// state.
			OnPropertyChanged("Info");
		}

		protected override void HandleScreenActivated(object sender, EventArgs e)
		{
		}

		protected override void HandleScreenDeactivated(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// Stores the result for every later showing of the screen. On failure the Undefined marker
        /// is stored, which HandleScreenShown checks to choose the reduced row set.
        /// </summary>
        protected override void HandleScreenCreated(object sender, System.EventArgs e)
        {
			var controller = Controller;
			if (controller == null)
				return;

            try
            {
                systemInformation = controller.MachineServices.DataService.GetSystemInformation();
            }
            catch (PalOperationFailedException ex)
            {
                logger.Error(CultureInfo.InvariantCulture, "Can not access machine resoures: " + ex.Message);
                systemInformation = SystemInformation.Undefined;
            }  
        }

		private void ExcuteNextPage()
		{
			var controller = Controller;
			if (controller == null)
				return;

			controller.ActivateNextScreen(new ModuleVersionsScreenView(), new ModuleVersionsScreenModel());
		}

		/// <summary>
		/// Any shared bit counts, so if requiredRole holds several flags one match is enough. With
		/// no controller there is no access.
		/// </summary>
		private bool HasRequiredAccessLevel(AccessLevels requiredRole)
		{
			var controller = Controller;
			if (controller == null)
				return false;

			return (controller.UserRole & requiredRole) > 0;
		}

		private static readonly Logger logger = NLog.LogManager.GetLogger(typeof(AboutScreenModel).FullName);
		/// <summary>
		/// Set by HandleScreenCreated and compared with SystemInformation.Undefined to decide which
		/// rows to build.
		/// </summary>
		private ISystemInformation systemInformation;
		/// <summary>
		/// A single list exposed through VersionInformations and rebuilt on each showing.
		/// </summary>
		private List<AboutScreenVersionInfo> versionInformations = new List<AboutScreenVersionInfo>();
	}
}
