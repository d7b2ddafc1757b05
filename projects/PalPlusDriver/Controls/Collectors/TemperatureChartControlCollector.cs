/*
 * Turns configuration-service updates of a module's ActualTemperature into chart samples. Activate
 * subscribes to ModuleDataUpdated, and Deactivate unsubscribes before running the base
 * deactivation, so samples are gathered only between the two calls. For each matching update the
 * handler builds a dictionary of Name, GUID, Description and Parent. It passes that dictionary,
 * together with the new quantity, to the inherited Add. GetDescription maps the prefix of the
 * module definition's name to a category label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Controls.Collectors
{
    internal class TemperatureChartControlCollector : ControlDataCollector
    {
        private readonly IPalPlusConfigurationService configurationService;

        public TemperatureChartControlCollector(IPalPlusDriver driver)
            : base(driver)
        {
            configurationService = driver.Services.GetConfigurationService();
        }

        public override void Activate()
        {
            base.Activate();
            // Subscribed after the base activation and removed before the base deactivation.
            // Calling Activate twice without Deactivate attaches the handler twice.
            configurationService.ModuleDataUpdated += ConfigurationService_ModuleDataUpdated;
        }

        private void ConfigurationService_ModuleDataUpdated(object sender, ModuleDataUpdateEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            // The match is ordinal and case-sensitive, so any other parameter name, or a null one,
            // is ignored.
            if (e.ParameterName != null && e.ParameterName.Equals("ActualTemperature"))
            {
                var newSampleValue = new Dictionary<string, string>();
                newSampleValue.Add("Name", e.Module.Name);
                newSampleValue.Add("GUID", Convert.ToString(e.Module.ObjectId));
                newSampleValue.Add("Description", GetDescription(e.Module));
                if (e.Module.ParentObject != null)
                {
                    newSampleValue.Add("Parent", e.Module.ParentObject.Name);
                }
                else
                {
                    // The Parent key is always present, with a null value for a module that has no
                    // parent object.
                    newSampleValue.Add("Parent", null);
                }
                // NewValue must be an Entities.Quantity; any other type throws
                // InvalidCastException here.
                Add(newSampleValue, ((Entities.Quantity) e.NewValue).QuantityObject);

            }
        }

        string GetDescription(IModule module)
        {
            string defaultDescription = "ROW";
            // The prefix is the text before "Description", e.g. "AgitatorDescription" gives
            // "Agitator". A name without "Description" makes IndexOf return -1, and Substring then
            // throws ArgumentOutOfRangeException.
            String prefix = module.Definition.Name.Substring(0, module.Definition.Name.IndexOf("Description"));

            string[] syringDescriptions = { "SyringeHeater", "TrapHeater" };
            string[] spmeDescriptions = { "FiberConditioningStation", "SPMEArrowCond" };
            string[] agitatorDescriptions = { "Agitator", "HeatexStirrerHeater", "GSTCooledAgitator", "GSTStirredAgitator" };
            string[] rowDescriptions = { "HeatModule, TemperatureControlEvent", "GSTmVAP" };

            // Checks run in order: SPME, Agitator, Syringe, ROW, then the IStack capability. The
            // first match wins, and an unmatched prefix falls back to "ROW".
            if (spmeDescriptions.Contains(prefix))
            {
                return "SPME";
            }
            if (agitatorDescriptions.Contains(prefix))
            {
                return "Agitator";
            }
            if (syringDescriptions.Contains(prefix))
            {
                return "Syringe";
            }
            if (rowDescriptions.Contains(prefix))
            {
                return "ROW";
            }
            if (module.Definition.HasCapability("IStack"))
            {
                return "Stack";
            }
            return defaultDescription;
        }

        public override void Deactivate()
        {
            configurationService.ModuleDataUpdated -= ConfigurationService_ModuleDataUpdated;
            base.Deactivate();
        }
    }
}
