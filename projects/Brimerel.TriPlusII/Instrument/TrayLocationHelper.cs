/*
 * Builds and matches the text keys that name tray slots and vial positions: a container name, a
 * slot name and a slot index joined by underscores, with spaces removed. Matching puts each
 * configured position into a normalized form in which colons also become underscores, then hands
 * back that position's own Location text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Integration.Driver;
using Brimerel.TriPlusII.Utilities;
using System.ComponentModel;
using Brimerel.TriPlusII.DataObjects;

namespace Brimerel.TriPlusII.Instrument
{
    /// <summary>
    /// get or parse Sample vial location or tray location
    /// we use these name format under Tray management and Sequence management
    /// 'Container name' + '_' + 'Slot id' + '_' + 'Slot index'  -> "Tray1_A_0:2" - Sample position
    ///  Tray1_A_0 - Wash
    ///  Tray1_A_0:2 - Sample 
    ///  Tray1_A_1 - Waste
    /// </summary>
    public static class TrayLocationHelper
    {
        private const string separator = "_";
        public static string GetVialLocationPrefix2(string trayContainerName, string slotName)
        {
            // Returns the key up to and including the trailing separator; for example "Tray 1" and
            // "A" give "Tray1_A_".
            string strValueTemp = string.Format(trayContainerName + separator + slotName + separator);
            return strValueTemp.Replace(" ", "");
        }
        public static string GetVialLocation(string trayContainerName, string slotName, string slotIndex)
        {
            // With "Tray 1", "A" and "0:2" the result is "Tray1_A_0:2"; the colon in the index is
            // kept here.
            string strValueTemp = string.Format(trayContainerName+separator+slotName+separator+slotIndex);
            return strValueTemp.Replace(" ", "");
        }

        public static string ConvertToVialLocation2(IPalPlusConfigurationService m_ConfigurationService, string vial)
        {
            List<ISamplePosition> rangeVial = m_ConfigurationService.GetVialRange().ToList();
            // A position matches when its Location, with spaces removed and ':' turned into '_',
            // equals vial, so the Location "Tray1_A_0:2" matches the vial "Tray1_A_0_2".
            List<ISamplePosition> samplePositions = rangeVial.Where(it => it.Location.Replace(" ", "").Replace(":", "_") == vial).ToList();

            string vialLocation = vial;
            // Only a single match is accepted; zero or several matches log an error and return
            // vial unchanged.
            if (samplePositions.Count == 1)
            {
                vialLocation = samplePositions[0].Location;
            }
            else
            {
                LogUtility.LogMessage("TriPlusIIInstrumentManager:ConvertToVialLocation - samplePositons.Count!=1", LogUtility.Log.MessageType.Error);
            }

            return vialLocation;
        }

        /// <summary>
        /// Applies the same normalization that ConvertToVialLocation2 uses for matching.
        /// </summary>
        public static string ConvertLocationToUnderscoreFormat(string location)
        {
            return location.Replace(" ", "").Replace(":", "_");
        }
    }
}
