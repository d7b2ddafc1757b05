/*
 * Packs scheduler methods into an exchange package and loads them from one into another scheduler.
 * Export saves each selected method to a memory stream and compresses the bytes. It stores them in
 * a dictionary keyed by method name inside a MethodExchangeDataPackage. Import decompresses each
 * entry and loads it through LoadMethodOrScript.
 */
namespace Telbezo.Palplus.Integration.Driver.ClientServer
{
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;

    using Telbezo.Palplus.Integration.Driver.Activities;
    using Telbezo.Palplus.Integration.Driver.DataExchange;
    using Telbezo.Palplus.Integration.Driver.DataTransfer;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
    using Telbezo.Palplus.Integration.Driver.Modules;
    using Telbezo.Palplus.Integration.Driver.Scheduled;

    public static class PalPlusServiceExtension
    {
        public static ExchangeDataPackage ExportMethods(this IPalPlusSchedulerService sourceSchedulerService, params string[] methodNamesToExport)
        {
            IEnumerable<string> allMethodNames;
                        
            // A null or empty name list means every method the source scheduler reports is
            // exported.
            if (methodNamesToExport == null || methodNamesToExport.Length == 0)
            {
                allMethodNames = sourceSchedulerService.GetMethodNames();
            }
            else
            {
                allMethodNames = methodNamesToExport;
            }

            var methods = new Dictionary<string, byte[]>();
            // The indexer assignment below overwrites, so a name passed twice yields a single
            // entry.
            foreach (string methodName in allMethodNames)
            {
                MemoryStream stream = new MemoryStream();
                sourceSchedulerService.SaveMethod(methodName, stream);
                // ToArray copies the whole written buffer no matter where SaveMethod left the
                // stream position.
                methods[methodName] = ExchangeHelper.Compress(stream.ToArray());
            }

            return new MethodExchangeDataPackage(methods) { ExchangeStateInternal = ExchangeMode.Create };
        }

        public static void ImportMethods(this IPalPlusSchedulerService targetSchedulerService, ExchangeDataPackage methodsPackage)
        {
            // Passing null leaves the choice of configuration to the fallback in the
            // three-argument overload.
            ImportMethods(targetSchedulerService, methodsPackage, null);
        }

        public static void ImportMethods(this IPalPlusSchedulerService targetSchedulerService, ExchangeDataPackage methodsPackage, IPalPlusConfigurationService targetConfiguration)
        {
            // The cast throws InvalidCastException for any package that is not a
            // MethodExchangeDataPackage. On import the dictionary keys are ignored and only the
            // byte values are used.
            var methods = ((MethodExchangeDataPackage)methodsPackage).methodData;

            if (targetConfiguration == null)
            {
                // Without an explicit configuration, the driver's own configuration service is
                // used only when the target is a PalPlusDriverScheduledService running offline
                // simulation. Otherwise the value stays null.
                var driverScheduledService = targetSchedulerService as PalPlusDriverScheduledService;
                if (driverScheduledService != null && driverScheduledService.Driver.IsOfflineSimulation)
                {
                    targetConfiguration = driverScheduledService.Driver.Services.GetConfigurationService();
                }
            }

            foreach (var method in methods)
            {
                // A null new name is passed, so the name comes from the loaded method itself.
                targetSchedulerService.LoadMethodOrScript(new MemoryStream(ExchangeHelper.Decompress(method.Value)), null, targetConfiguration);
            }
        }
    }

    [DataContract]
    public sealed class MethodExchangeDataPackage : ExchangeDataPackage
    {
        public MethodExchangeDataPackage() : base()
        {
            //needed for deserialization
        }

        internal MethodExchangeDataPackage(Dictionary<string, byte[]> methods) : base()
        {
            this.methodData = methods;
        }

        /// <summary>
        /// DataContractSerializer includes this internal property because it is marked DataMember.
        /// </summary>
        [DataMember]
        internal Dictionary<string, byte[]> methodData { get; set; }
    }


}
