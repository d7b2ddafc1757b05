namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    using System;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;

    /// <summary>
    /// Helper methods for dealing with slots.
    /// </summary>
    /// <remarks>
    /// This class is realised as C#-style q'n'd stand-in for a 'role' in case the 'docking logic' will become volatile.
    /// </remarks>
    public static class ExtensionSlot
    {
        /// <summary>
        /// Docking positions with a vector length of 1e-3 or less count as unset.
        /// </summary>
        private const double precisionDeltaForSlotDock = 0.001;

        /// <summary>
        /// Extension properties which detects whether a 'fiber universal head'-arm can grip a tool in a slot.
        /// </summary>
        /// <typeparam name="T">
        /// A type which represents a park slot.
        /// </typeparam>
        /// <param name="slot">
        /// The slot.
        /// </param>
        /// <returns>True if the slot is taggable (can be grapped) by an arm with a 'fiber universal head'.</returns>
        public static bool UsableWithLeftArm<T>(this T slot) where T : IParkSlot
        {
            // Only the concrete ParkSlot and ChangeSlot types are supported; any other IParkSlot
            // throws below.
            var parkSlot = slot as ParkSlot;
            var changeSlot = slot as ChangeSlot;

            if (parkSlot != null)
            {
                // The left head can use the slot only when a non-zero docking position has been
                // taught for it.
                return parkSlot.DockingPositionLeftHead.Value.Length > precisionDeltaForSlotDock;
            }

            if (changeSlot != null)
            {
                return changeSlot.DockingPositionLeftHead.Value.Length > precisionDeltaForSlotDock;
            }

            throw new ArgumentException("Not (yet) supported implementation of 'IParkSlot'.");
        }

        /// <summary>
        /// Extension properties which detects whether a 'universal gripper' arm can grip a tool in a slot.
        /// </summary>
        /// <typeparam name="T">
        /// A type which represents a park slot.
        /// </typeparam>
        /// <param name="slot">
        /// The slot.
        /// </param>
        /// <returns>True if the slot is taggable (can be grapped) by an arm with a 'universal gripper'.</returns>
        public static bool UsableWithRightArm<T>(this T slot) where T : IParkSlot
        {
            var parkSlot = slot as ParkSlot;
            var changeSlot = slot as ChangeSlot;

            if (parkSlot != null)
            {
                // Same rule as the left arm, using the right-head docking position.
                return parkSlot.DockingPositionRightHead.Value.Length > precisionDeltaForSlotDock;
            }

            if (changeSlot != null)
            {
                return changeSlot.DockingPositionRightHead.Value.Length > precisionDeltaForSlotDock;
            }

            throw new ArgumentException("Not (yet) supported implementation of 'IParkSlot'.");
        }
    }
}
