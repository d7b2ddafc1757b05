/*
 * Writes summary lines to the sample's execution log about the usage state of smart syringe and
 * SPME tools. For each tool the sample used, it loads the machine object and searches its children
 * first for a smart syringe description, then for a smart SPME description. It reads stroke,
 * expiry and status values from whichever child it finds and passes them to a private helper that
 * decides which messages to write. A tool with neither child still reaches the helper with every
 * value at zero, which writes nothing.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using System;
using System.Globalization;
using System.Linq;

namespace Telbezo.Palplus.SampleLibrary.Helper
{
    /// <summary>
    /// Helper class for log maintenance
    /// </summary>
    public class ExecutionLoggerHelper
    {
        /// <summary>
        /// Evaluates Content Change Counter, Lifespan and Syringe Status for Smart Syringe and Smart SPME and logs them in the Execution Log.
        /// </summary>
        /// <param name="sample">The executed sample.</param>
        public static void LogSmartToolsParameterValues(ISample sample)
        {
            foreach (MachineObjectReference toolReference in sample.Context.Environment.ToolsUsed)
            {
                // With these zero defaults, a tool without a smart child produces no log line.
                var maximumStrokesCount = 0;
                var strokesAboveMaximum = 0;
                var expiredDays = 0;
                var expiryDuration = 0;
                var smartSyringeStatus = 0;
                var smartSyringeType = string.Empty;

                var machineObject = sample.Context.MachineLayerAccess.GetMachineObject(toolReference);
                // Null children are skipped, and DescriptionName is compared with an exact,
                // case-sensitive match.
                var syringeRef = machineObject.Children.FirstOrDefault(t => t != null && t.DescriptionName.Equals("SmartSyringeDescription"));
                var child = syringeRef != null ? sample.Context.MachineLayerAccess.GetMachineObject(syringeRef) : null;
                // If no matching child exists, smartSyringe stays null and the code falls through
                // to the SPME search.
                var smartSyringe = child?.ToModelObject<SmartSyringe>();

                if (smartSyringe != null)
                {
                    maximumStrokesCount = smartSyringe.MaximumStrokesCount.ValueOrDefault;
                    strokesAboveMaximum = smartSyringe.StrokesAboveMaximum.ValueOrDefault;
                    expiredDays = smartSyringe.ExpiredDays.ValueOrDefault;
                    expiryDuration = smartSyringe.ExpiryDuration.ValueOrDefault;
                    smartSyringeStatus = smartSyringe.SyringeStatus.ValueOrDefault;
                    // This label is inserted into the status messages.
                    smartSyringeType = "Syringe";
                }
                else
                {
                    // Searched only when no smart syringe was found, so a smart syringe takes
                    // precedence if a tool has both children.
                    var spmeRef = machineObject.Children.FirstOrDefault(t => t != null && t.DescriptionName.Equals("SmartSpmeDescription"));
                    var spmeChild = spmeRef != null ? sample.Context.MachineLayerAccess.GetMachineObject(spmeRef) : null;
                    var spme = spmeChild?.ToModelObject<SmartSpme>();

                    if (spme != null)
                    {
                        maximumStrokesCount = spme.MaximumStrokesCount.ValueOrDefault;
                        strokesAboveMaximum = spme.StrokesAboveMaximum.ValueOrDefault;
                        expiredDays = spme.ExpiredDays.ValueOrDefault;
                        expiryDuration = spme.ExpiryDuration.ValueOrDefault;
                        // The SPME status goes into the same status variable, so both tool kinds
                        // share one message switch.
                        smartSyringeStatus = spme.SpmeStatus.ValueOrDefault;
                        smartSyringeType = "Fiber";
                    }
                }

                // Called for every tool, including tools with no smart child.
                LogSmartToolsParameterValuesInternal(maximumStrokesCount, strokesAboveMaximum, expiredDays, expiryDuration, smartSyringeStatus, smartSyringeType, toolReference.ObjectName, sample);
            }
        }

        /// <summary>
        /// Writes up to three summary lines for each tool: stroke overrun, expiry and status.
        /// </summary>
        private static void LogSmartToolsParameterValuesInternal(Int32 maximumStrokesCount, Int32 strokesAboveMaximum, Int32 expiredDays, Int32 expiryDuration, Int32 smartSyringeStatus, String smartSyringeType, String toolName, ISample sample)
        {
            // Both counts must be positive. E.g. a maximum of 1000 with 5 strokes above it gives
            // "Maximum number of Plunger strokes (1000) exceeded by 5 in Tool 'T1'."
            if (maximumStrokesCount > 0 && strokesAboveMaximum > 0)
            {
                // Message to tell the user the number of strokes that exceed the maximum count.
                var summaryMessage = string.Format(CultureInfo.InvariantCulture, "Maximum number of Plunger strokes ({0}) exceeded by {1} in Tool \'{2}\'.", maximumStrokesCount, strokesAboveMaximum, toolName);
                sample.Context.ExecutionLogger.Summary(summaryMessage);
            }

            // Only the expired-days count is checked. E.g. a duration of 90 with 3 expired days
            // gives "Lifetime of 90 days has expired for 3 days in Tool 'T1'."
            if (expiredDays > 0)
            {
                // Message to tell the user the number of days the tool has expired.
                var summaryMessage = string.Format(CultureInfo.InvariantCulture, "Lifetime of {0} days has expired for {1} days in Tool \'{2}\'.", expiryDuration, expiredDays, toolName);
                sample.Context.ExecutionLogger.Summary(summaryMessage);
            }

            // Message to tell the user the current status of the tool.
            switch (smartSyringeStatus)
            {
                // There is no default branch, so any status other than 1 or 2 writes nothing.
                case 0:                     
                    break;          // Smart syringe is working fine.                
                // The format uses {0} twice, so the label appears in both places, e.g. "The status
                // of the Fiber in Tool 'T1' has been marked as being suspect, check Fiber."
                case 1:                
                    {
                        // Smart syringe deemed suspect.
                        var summaryMessage = string.Format(CultureInfo.InvariantCulture, "The status of the {0} in Tool \'{1}\' has been marked as being suspect, check {0}.", smartSyringeType, toolName);
                        sample.Context.ExecutionLogger.Summary(summaryMessage);
                        break;                    
                    }               
                // The defective status is only written to the log; this helper does not stop
                // execution.
                case 2:
                    {
                        // Smart syringe has been marked as defective.
                        var summaryMessage = string.Format(CultureInfo.InvariantCulture, "The status of the {0} in Tool \'{1}\' has been marked as defective and cannot be used anymore.", smartSyringeType, toolName);
                        sample.Context.ExecutionLogger.Summary(summaryMessage);
                        break;
                    }                
            }
        }
    }
}
