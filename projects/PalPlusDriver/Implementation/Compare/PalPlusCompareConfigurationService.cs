/*
 * Compares two configurations and returns the changed objects as IDiffObject items. It supports
 * three pairings: the live configuration of a connected driver against an ExchangeDataPackage or a
 * stream, two packages, or two streams. For the live side, the offline configuration service first
 * reads from the active connection and then writes into a memory stream, which is copied and
 * handed to a CompareModulesHelper built with the driver. The pairings without a live side use a
 * helper built without the driver. The boolean flag only decides which stream goes first into the
 * helper's comparison; the package overloads also pass a DataExchangePackageType tag, which the
 * stream overloads leave as None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using System.IO;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Compare
{
    /// <summary>
    /// Vergleicht Konfigurationen und liefert Unterschiede zurück.
    /// </summary>
    public class PalPlusCompareConfigurationService : IPalPlusCompareConfigurationService
    {
        /// <summary>
        /// Only the concrete PalPlusDriver is accepted, because its IsConnected and Services
        /// members are used below.
        /// </summary>
        internal PalPlusCompareConfigurationService(IPalPlusDriver driver)
        {
            if (driver == null)
                throw new ArgumentNullException(nameof(driver));

            // Any other IPalPlusDriver implementation makes this cast throw InvalidCastException.
            _driver = (PalPlusDriver)driver;
        }

        /// <summary>
        /// Vergleicht die Konfiguration mit eine DataExchangePackage.
        /// </summary>
        /// <param name="otherExchangeDataPackage">Ein DataExchangePackage aus der PalPlus Development Studio oder dem Offline Edit.</param>
        /// <param name="isCurrentConfigurationReference">Wenn true, wird die aktuelle Konfiguration von der Runtime Inhalt als Referenz verwendet,ansonsten ist das übergebene Konfiguration die Referenz.</param>
        /// <returns>Eine Liste mit Ergebnissen Geänderter Objekte.</returns>
        public IEnumerable<IDiffObject> CompareConfigurations(ExchangeDataPackage otherExchangeDataPackage, bool isCurrentConfigurationReference)
        {
            if (otherExchangeDataPackage == null)
                throw new ArgumentNullException(nameof(otherExchangeDataPackage));
            // Without a connection there is no live configuration to read, so an empty list is
            // returned after the null check and the package is never converted.
            if (!_driver.IsConnected)
            {
                return new List<IDiffObject>();
            }

            MemoryStream other = new MemoryStream(otherExchangeDataPackage.ToByteArray());
            CompareModulesHelper cmh = null;
            IEnumerable<IDiffObject> res = null;

            MemoryStream current = new MemoryStream();
            var ser = _driver.Services.GetService<IPalPlusOfflineConfigurationService>();
            // Reading must come before writing, because WriteConfiguration serialises what the
            // service last read from the connection.
            ser.ReadConfigurationFromActiveConnection();
            ser.WriteConfiguration(current);
            // After writing, the stream's position is at its end; ToArray copies the whole buffer
            // regardless of position, so the new stream starts reading at byte zero.
            MemoryStream offlineStream = new MemoryStream(current.ToArray());
            cmh = new CompareModulesHelper(_driver);

            // When the package is the reference, the live stream goes first with tag Second; when
            // the live configuration is the reference, the package goes first with tag First.
            if (isCurrentConfigurationReference == false)
            {
                res = cmh.CompareConfigurations(offlineStream, other, DataExchangePackageType.Second);
            }
            else
            {
                res = cmh.CompareConfigurations(other, offlineStream, DataExchangePackageType.First);
            }
            cmh.Dispose(true);
            return res;
        }

        /// <summary>
        /// Vergleicht zwei DataExchangePackages.
        /// </summary>
        /// <param name="exchangeDataPackage">Ein DataExchangePackage aus der PalPlus Development Studio.</param>
        /// <param name="exchangeDataPackage2">Das andere DataExchangePackage.</param>
        /// <returns>Eine Liste mit Ergebnissen Geänderter Objekte.</returns>
        public IEnumerable<IDiffObject> CompareConfigurations(ExchangeDataPackage exchangeDataPackage, ExchangeDataPackage exchangeDataPackage2)
        {
            if (exchangeDataPackage == null)
                throw new ArgumentNullException(nameof(exchangeDataPackage));
            if (exchangeDataPackage2 == null)
                throw new ArgumentNullException(nameof(exchangeDataPackage2));

            MemoryStream other = new MemoryStream(exchangeDataPackage.ToByteArray());
            MemoryStream current = new MemoryStream(exchangeDataPackage2.ToByteArray());
            CompareModulesHelper cmh = new CompareModulesHelper();
            // The second package is passed first, so for packages A and B the helper receives (B,
            // A) with tag Both; no driver or connection is involved.
            var res = cmh.CompareConfigurations(current, other, DataExchangePackageType.Both);
            cmh.Dispose();
            return res;
        }

        /// <summary>
        /// Vergleicht die Konfiguration mit eine Stream, der eine DataExchangePackage enthält.
        /// </summary>
        /// <param name="otherConfiguration">Die andere Stream.</param>
        /// <param name="isCurrentConfigurationReference">Wenn true, wird die aktuelle Konfiguration von der Runtime Inhalt als Referenz verwendet,ansonsten ist das übergebene Konfiguration die Referenz.</param>
        /// <returns>Eine Liste mit Ergebnissen Geänderter Objekte.</returns>
        public IEnumerable<IDiffObject> CompareConfigurations(Stream otherConfiguration, bool isCurrentConfigurationReference)
        {
            if (otherConfiguration == null)
                throw new ArgumentNullException(nameof(otherConfiguration));
            // As in the package overload, a disconnected driver yields an empty list and the
            // caller's stream is not read.
            if (!_driver.IsConnected)
            {
                return new List<IDiffObject>();
            }

            CompareModulesHelper cmh = null;
            IEnumerable<IDiffObject> res = null;

            MemoryStream current = new MemoryStream();

            var ser = _driver.Services.GetService<IPalPlusOfflineConfigurationService>();
            ser.ReadConfigurationFromActiveConnection();
            ser.WriteConfiguration(current);
            MemoryStream offlineStream = new MemoryStream(current.ToArray());
            cmh = new CompareModulesHelper(_driver);

            if (isCurrentConfigurationReference == false)
            {
                // The caller's stream is passed as it is, at its current position, while the live
                // stream is a fresh copy starting at zero.
                res = cmh.CompareConfigurations(offlineStream, otherConfiguration, DataExchangePackageType.None);
            }
            else
            {
                res = cmh.CompareConfigurations(otherConfiguration, offlineStream, DataExchangePackageType.None);
            }

            cmh.Dispose(true);
            return res;
        }

        /// <summary>
        /// Vergleicht zwei Konfigurationen.
        /// </summary>
        /// <param name="configuration1">Eine Konfigration.</param>
        /// <param name="configuration2">Die andere Konfiguration.</param>
        /// <returns>Eine Liste mit Ergebnissen Geänderter Objekte.</returns>
        public IEnumerable<IDiffObject> CompareConfigurations(Stream configuration1, Stream configuration2)
        {
            if (configuration1 == null)
                throw new ArgumentNullException(nameof(configuration1));
            if (configuration2 == null)
                throw new ArgumentNullException(nameof(configuration2));

            CompareModulesHelper cmh = new CompareModulesHelper();
            // As with packages, the second argument is handed over first, so calling with (X, Y)
            // compares Y against X.
            var res = cmh.CompareConfigurations(configuration2, configuration1, DataExchangePackageType.None);
            cmh.Dispose();
            return res;
        }

        /// <summary>
        /// Set once in the constructor; it is used only by the two overloads that read the live
        /// configuration.
        /// </summary>
        private readonly PalPlusDriver _driver;
    }
}
