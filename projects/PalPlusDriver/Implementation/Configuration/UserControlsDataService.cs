/*
 * Builds configuration descriptor objects (method editor, valve drive, tray, tool, tools, syringe
 * exchange, client) and hands each one to the shared configuration service, which returns the
 * matching user-control data packet. The typed getters build on the packet getters by calling
 * CreateConfiguration<T> on the returned packet. Saving sends a packet back through that same
 * configuration service. The collector factories construct status collectors bound to the driver
 * and can activate them before returning them. The only state is the two references set in the
 * constructor.
 */
using System;
using Telbezo.Palplus.Integration.Driver.ClientServer;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using Telbezo.Palplus.Integration.Driver.Controls.ValveDriveConfigurations;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.PalPlusApi.Remote;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Configuration
{
	public class UserControlsDataService : IUserControlsDataService
	{
		/// <summary>
		/// Every packet read and write in this class goes through this one configuration service.
		/// </summary>
		private readonly PalPlusConfigurationBaseService _configurationServiceAccess;
		/// <summary>
		/// The collector factories below pass this driver to each collector they create.
		/// </summary>
		internal readonly IPalPlusDriver Driver;

		internal UserControlsDataService(IPalPlusDriver driver, PalPlusConfigurationBaseService configurationService)
		{
			Driver = driver;
			_configurationServiceAccess = configurationService;
		}

        
        public void SaveUserControlData(UserControlDataPacket dataPacket)
		{
			// The packet is forwarded unchanged, so any validation happens in the configuration
			// service.
			_configurationServiceAccess.SaveUserControlData(dataPacket);
		}

		#region MethodEditorConfiguration

		public UserControlDataPacket GetMethodEditorConfigurationPacket(string methodName)
		{
			return _configurationServiceAccess.GetUserControlDataFor(new MethodEditorConfiguration(methodName));
		}

		public MethodEditorConfiguration GetMethodEditorConfiguration(string methodName)
		{
			// Each call fetches a fresh packet through GetMethodEditorConfigurationPacket, and no
			// result is cached here.
			return GetMethodEditorConfigurationPacket(methodName).CreateConfiguration<MethodEditorConfiguration>();
		}
		#endregion

		#region ValveDriveConfiguration

		public UserControlDataPacket GetValveDriveConfigurationPacket()
		{
			return _configurationServiceAccess.GetUserControlDataFor(new ValveDriveConfiguration());
		}

		/// <summary>
		/// This overload passes the caller's list into the descriptor. Valve drives have no typed
		/// getter, so callers work with the packet directly.
		/// </summary>
		public UserControlDataPacket GetValveDriveConfigurationPacket(List<string> configurations)
		{
			return _configurationServiceAccess.GetUserControlDataFor(new ValveDriveConfiguration(configurations));
		}
		#endregion

		#region TrayConfiguration

		public UserControlDataPacket GetTrayConfigurationPacket()
		{
			return _configurationServiceAccess.GetUserControlDataFor(new TrayConfiguration());
		}

		public TrayConfiguration GetTrayConfiguration()
		{
			return GetTrayConfigurationPacket().CreateConfiguration<TrayConfiguration>();
		}
		#endregion


		#region ToolUpdateConfiguration

		public UserControlDataPacket GetToolConfigurationPacket(Uri toolToConfigure)
		{
			return _configurationServiceAccess.GetUserControlDataFor(new ToolUpdateConfiguration(toolToConfigure));
		}

		public UserControlDataPacket GetToolsConfigurationPacket()
		{
			// Unlike GetToolConfigurationPacket, this request is not tied to a tool Uri.
			return _configurationServiceAccess.GetUserControlDataFor(new ToolsUpdateConfiguration());
		}

		public ToolUpdateConfiguration GetToolConfiguration(Uri toolToConfigure)
		{
			return GetToolConfigurationPacket(toolToConfigure).CreateConfiguration<ToolUpdateConfiguration>();
		}
		#endregion

		#region SyringeExchange

		public UserControlDataPacket GetSyringeExchangeConfigurationPacket(Uri toolToConfigure)
		{
			// The second descriptor argument is always null here.
			return _configurationServiceAccess.GetUserControlDataFor(new SyringeExchangeConfiguration(toolToConfigure,null));
		}

		public SyringeExchangeConfiguration GetSyringeExchangeConfiguration(Uri toolToConfigure)
		{
			return GetSyringeExchangeConfigurationPacket(toolToConfigure).CreateConfiguration<SyringeExchangeConfiguration>();
		}
		#endregion

		public ExchangeDataPackage GetClientConfiguration()
		{
			// The packet from the configuration service is returned under the broader
			// ExchangeDataPackage type.
			return _configurationServiceAccess.GetUserControlDataFor(new ClientConfiguration());
		}

		public ControlDataCollector GetSchedulerStatusCollector(bool activate)
		{
			// Each call creates a new collector. When activate is false, the caller must call
			// Activate itself. The other collector factories follow the same pattern.
			var control = new SchedulerStatusControlCollector(Driver);
			if (activate)
				control.Activate();
			return control;
		}

		public ControlDataCollector GetTrayStatusCollector(bool activate)
		{
			var control = new TrayStatusControlCollector(Driver);
			if (activate)
				control.Activate();
			return control;
		}

		public ControlDataCollector GetTemperatureChartControlCollector(bool activate)
		{
			var control = new TemperatureChartControlCollector(Driver);
			if (activate)
				control.Activate();
			return control;
		}

		public ControlDataCollector GetValveDrivesControlCollector(bool activate)
		{
			var control = new ValveDrivesControlCollector(Driver);
			if (activate)
				control.Activate();
			return control;
		}

		public ControlDataCollector GetToolStatusControlCollector(bool activate)
		{
			var control = new ToolStatusControlCollector(Driver);
			if (activate)
				control.Activate();
			return control;
		}
	}
}
