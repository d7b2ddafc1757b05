using System;
using System.Text;
using System.Text.RegularExpressions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// Implementation of a Driver level SamplePosition.
    /// </summary>
    internal class SamplePosition : IEquatable<SamplePosition>, ISamplePosition
    {
        /// <summary>
        /// The holder takes everything up to the second-to-last colon and may itself contain
        /// colons. The slot field needs at least one character before its trailing digits, e.g.
        /// "Rack A:Slot12:5" gives holder "Rack A", slot 12, index 5.
        /// </summary>
        private static readonly Regex holderSlotIndexRegex = new Regex(@"^(?<holder>.+):.+?(?<slot>\d+):(?<index>\d+)$", RegexOptions.Compiled);

        internal static bool ParseVialLocation(string vialLocation, out string containerName, out int slotIndex, out int index)
        {
            Match match = holderSlotIndexRegex.Match(vialLocation);
            // On failure the out values carry no meaning, so callers must test the return value.
            if (!match.Success)
            {
                containerName = null;
                slotIndex = -1;
                index = 1;
                return false;
            }

            containerName = match.Groups["holder"].Value;
            // A digit run too long for an int makes int.Parse throw OverflowException instead of
            // returning false.
            slotIndex = int.Parse(match.Groups["slot"].Value);
            index = int.Parse(match.Groups["index"].Value);
            return true;
        }

        /// <summary>
        /// Returns null and sets samplePosition on success. Otherwise it returns a hint showing the
        /// expected format and leaves samplePosition null. The checks run in this order: format,
        /// container, slot, tray type, vial type, index range.
        /// </summary>
        internal static string CheckVialPosition(TraySystem traySystem, string vialPosition, out ISamplePosition samplePosition)
        {
            samplePosition = null;
            string containerName = null;
            int slotIndex, index;
            if (!ParseVialLocation(vialPosition, out containerName, out slotIndex, out index))
            {
                return "TrayHolderName:SlotName:Index, Index [1..Max]";
            }

            TrayContainer container = traySystem.GetContainer(containerName);
            if (null == container)
            {
                return string.Format("TrayHolderName:Slot{0}:{1}, Index [1..Max]", slotIndex, index);
            }

            TraySlot traySlot = container.GetSlot(slotIndex);
            if (null == traySlot)
            {
                return string.Format("{0}:SlotName:{1}, SlotName [1..{2}]", containerName, index, container.SlotCount);
            }

            // A BinCount below 1 counts as an unset tray type, so the range check below always has
            // at least one bin.
            if (null == traySlot.TrayTypeObject || traySlot.BinCount < 1)
            {
                return $"The tray type has not been set on the tray containing '{vialPosition}'";
            }

            // Only racks require a vial type. Other tray kinds pass without one.
            if (TrayKind.Rack == traySlot.TrayKind && null == traySlot.VialTypeObject)
            {
                return $"The vial type has not been set on the tray containing '{vialPosition}'";
            }

            // Index is 1-based, e.g. a tray with 54 bins accepts 1 through 54.
            if (index < 1 || index > traySlot.BinCount)
            {
                return string.Format("{0}:Slot{1}:Index, Index [1..{2}]", containerName, slotIndex, traySlot.BinCount);
            }

            samplePosition = From(container.ContainerReference, traySlot.TrayReference, slotIndex, index);
            return null;
        }
        /// <summary>
        /// The values are not validated here; CheckVialPosition is the validating path.
        /// </summary>
        internal static SamplePosition From(MachineObjectReference container, MachineObjectReference tray, int slotIndex, int index)
        {
            SamplePosition samplePosition = new SamplePosition
            {
                ContainerObjectReference = container,
                TrayObjectReference = tray,
                SlotIndex = slotIndex,
                Index = index,
            };
            return samplePosition;
        }

        /// <summary>
        /// Gets/Sets the tray module reference.
        /// </summary>
        internal MachineObjectReference TrayObjectReference { get; set; }

        /// <summary>
        /// Gets/Sets the container module reference.
        /// </summary>
        internal MachineObjectReference ContainerObjectReference { get; set; }

        /// <summary>
        /// Gets the tray module address.
        /// </summary>
        public Uri TrayAddress => TrayObjectReference?.Address;

        /// <summary>
        /// Gets the tray module moudule reference .
        /// </summary>
        public IModuleReference Tray => TrayObjectReference != null ? new ModuleReference(TrayObjectReference) : null;

        /// <summary>
        /// Gets the container name.
        /// </summary>
        public string ContainerName => ContainerObjectReference.ObjectName;

        /// <summary>
        /// Gets/Sets the slot index.
        /// </summary>
        public int SlotIndex { get; set; }

        /// <summary>
        /// Gets/Sets the index.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets the location in the format 'HolderName: Slot1:1'.
        /// </summary>
        public string Location
        {
            // ContainerObjectReference must be set. The result, e.g. "Rack A:Slot12:5", has the
            // same format that ParseVialLocation accepts.
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(ContainerObjectReference.ObjectName);
                sb.Append(":Slot");
                sb.Append(SlotIndex);
                sb.Append(':');
                sb.Append(Index);

                return sb.ToString();
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();

            b.Append("<SamplePosition: ");
            b.Append(Location);
            b.Append('>');
            return b.ToString();
        }

        /// <summary>
        /// Compares two SamplePosition instances, whether their TrayAddress, SlotIndex and Index are equal.
        /// </summary>
        /// <param name="other">SamplePosition instance to usind for the equal match.</param>
        /// <returns>True, when the two SamplePositions are considered equal.</returns>
        public bool Equals (SamplePosition other)
        {
            return this == other;
        }

        /// <summary>
        /// Compares two SamplePosition instances, whether their TrayAddress, SlotIndex and Index are equal.
        /// </summary>
        /// <param name="a">First SamplePosition to compare.</param>
        /// <param name="b">Second SamplePosition to compare.</param>
        /// <returns>True, when the two SamplePositions are considered equal.</returns>
        public static bool operator == (SamplePosition a, SamplePosition b)
        {
            // Equality uses the container's ObjectId, slot and index. The tray reference is not
            // compared.
            if (ReferenceEquals(a, b)) return true;

            // The casts to object avoid calling this operator recursively.
            if (((object)a == null) || ((object)b == null)) return false;

            return a.ContainerObjectReference.ObjectId == b.ContainerObjectReference.ObjectId && a.SlotIndex == b.SlotIndex && a.Index == b.Index;
        }

        /// <summary>
        /// Compares two SamplePosition instances, whether they are not equal.
        /// </summary>
        /// <param name="a">First SamplePosition to compare.</param>
        /// <param name="b">Second SamplePosition to compare.</param>
        /// <returns>True, when the two SamplePositions are not considered equal.</returns>
        public static bool operator != (SamplePosition a, SamplePosition b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Compares this SamplePosition instance to another, whether their TrayAddress, SlotIndex and Index are equal.
        /// </summary>
        /// <param name="other">Other SamplePosition instance to compare.</param>
        /// <returns>True, when the two SamplePositions are considered equal.</returns>
        public override bool Equals(object other)
        {
            SamplePosition samplePosition = other as SamplePosition;

            if (samplePosition == null) return false;

            return Equals(samplePosition);
        }

        /// <summary>
        /// Returns the hasch code of the SamplePosition.
        /// </summary>
        /// <returns>Hasch code of SamplePosition.</returns>
        public override int GetHashCode ()
        {
            // The hash uses the same fields as equality, combined with XOR. The base hash applies
            // only when no container is set.
            int id = base.GetHashCode();
            if (this.ContainerObjectReference != null)
            {
                id = this.ContainerObjectReference.ObjectId.GetHashCode();
            }

            return id ^ this.SlotIndex.GetHashCode() ^ this.Index.GetHashCode();
        }
    }
}
