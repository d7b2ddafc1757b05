/*
 * Forwards valve changes from the configuration service to the collector's Add sink as small
 * string dictionaries. Activate subscribes three handlers after base activation, and Deactivate
 * removes the same three before base deactivation, so reactivating does not double events.
 * Switch-valve status and selector-port changes are keyed by the valve's parent object id, while
 * valve-drive data updates use the module's own id. Each payload's main value is also its Add tag.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Modules;
using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Controls.Collectors
{
	internal class ValveDrivesControlCollector : ControlDataCollector
	{
		/// <summary>
		/// Fetched once in the constructor; Deactivate must unsubscribe from this same instance for
		/// the removals to match Activate's additions.
		/// </summary>
		private readonly IPalPlusConfigurationService configurationService;

		public ValveDrivesControlCollector(IPalPlusDriver driver)
			: base(driver)
		{
			configurationService = driver.Services.GetConfigurationService();
		}

		public override void Activate()
		{
			base.Activate();
			configurationService.ModuleDataUpdated += ConfigurationService_ModuleDataUpdated;
			configurationService.SelectorValvePortChanged += ConfigurationService_SelectorValvePortChanged;
			configurationService.SwitchValveStatusChanged += ConfigurationService_SwitchValveStatusChanged;
		}

		/// <summary>
		/// Keys and values are strings; the status text doubles as the Add tag.
		/// </summary>
		private void ConfigurationService_SwitchValveStatusChanged(object sender, SwitchValveStatusChangedEventArgs e)
		{
			if (e != null)
			{
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				// The GUID is the valve's parent object, not the module reporting the change.
				dictionary.Add("GUID", Convert.ToString(e.Module.ParentObject.ObjectId));
				dictionary.Add("Status", Convert.ToString(e.Status));
				Add(dictionary, Convert.ToString(e.Status));
			}
		}

		private void ConfigurationService_SelectorValvePortChanged(object sender, SelectorValvePortChangedEventArgs e)
		{
			if (e != null)
			{
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("GUID", Convert.ToString(e.Module.ParentObject.ObjectId));
				// The port is stored as text and reused as the tag, so a port of 3 gives value "3"
				// and tag "3".
				dictionary.Add("Port", Convert.ToString(e.Port));
				Add(dictionary, Convert.ToString(e.Port));
			}
		}

		private void ConfigurationService_ModuleDataUpdated(object sender, ModuleDataUpdateEventArgs e)
		{
			// Only valve drives that define ShowLocation are forwarded; other module updates are
			// ignored.
			if (e != null && e.Module.ModuleTypeName.Equals(ModuleNames.ValveDrive) && e.Module.Parameters.HasParameter("ShowLocation"))
			{
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("GUID", Convert.ToString(e.Module.ObjectId));
				// A bool is written with Convert.ToString, giving "True" or "False".
				dictionary.Add("ShowLocation", Convert.ToString(e.Module.Parameters.GetValue<bool>("ShowLocation")));
				// The parameter is read a second time for the tag, which matches the stored value
				// unless it changes between the two reads.
				Add(dictionary, Convert.ToString(e.Module.Parameters.GetValue<bool>("ShowLocation")));
			}
		}

		/// <summary>
		/// Handlers are removed before base.Deactivate, the reverse of Activate's order.
		/// </summary>
		public override void Deactivate()
		{
			configurationService.ModuleDataUpdated -= ConfigurationService_ModuleDataUpdated;
			configurationService.SelectorValvePortChanged -= ConfigurationService_SelectorValvePortChanged;
			configurationService.SwitchValveStatusChanged -= ConfigurationService_SwitchValveStatusChanged;
			base.Deactivate();
		}
	}
}
