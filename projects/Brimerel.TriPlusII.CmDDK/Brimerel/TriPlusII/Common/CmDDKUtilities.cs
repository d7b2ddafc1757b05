using System.Collections.Generic;
using Brimerel.TriPlusII.DataObjects;
using TriPlusII.CmDDK.Common;

namespace Brimerel.TriPlusII.Common
{
    /// <summary>
    /// Formats values and audit lists for the data system's audit trail.
    /// </summary>
    public static class CmDDKUtilities
    {
        /// <summary>
        /// The audit lines as formatted data: each header line (not IsData) starts an object named
        /// by its Parameter; each data line is a property of the current object, its value with
        /// its unit.
        /// </summary>
        public static CmFormattedDataValue ConvertToCmFormattedDataValue(IEnumerable<AuditDataInfo> auditDataInfos)
        {
            CmFormattedDataValue data = new CmFormattedDataValue();
            ObjectValue current = null;
            foreach (AuditDataInfo info in auditDataInfos)
            {
                if (!info.IsData || current == null)
                {
                    current = new ObjectValue();
                    current.DisplayName.Value = info.IsData ? string.Empty : info.Parameter;
                    data.ObjectList.Add(current);
                    if (!info.IsData)
                    {
                        continue;
                    }
                }

                PropertyValue property = new PropertyValue();
                property.DisplayName.Value = info.Parameter;
                property.Value.Value = FormatValue(info.NewValue, info.Unit);
                current.PropertyList.Add(property);
            }

            return data;
        }

        /// <summary>
        /// A value with its unit, e.g. "10.5 µL"; the value alone when there is no unit.
        /// </summary>
        public static string FormatValue(string value, string unit)
        {
            return string.IsNullOrEmpty(unit) ? value : value + " " + unit;
        }
    }
}
