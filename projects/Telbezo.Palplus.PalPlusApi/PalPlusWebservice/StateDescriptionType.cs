/*
 * Carries a machine state across the XML wire as six attributes and converts it to and from
 * StateDescription. FromStateDescription copies the three flags and casts the three enum values to
 * int, and ToStateDescription casts those integers back to their enums. A round trip keeps every
 * field, but the integers are never checked, so any number that arrives becomes an enum value even
 * if no member is named for it.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// The state of the machine on the wire.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class StateDescriptionType
    {
        [XmlAttribute("isMachineIdle")]
        public bool IsMachineIdle { get; set; }

        [XmlAttribute("isMachineIdleOrWaiting")]
        public bool IsMachineIdleOrWaiting { get; set; }

        [XmlAttribute("isActivityExecution")]
        public bool IsActivityExecution { get; set; }

        /// <summary>
        /// IndicatorState, LockedResources and ReservationMode travel as their underlying integers
        /// rather than as names, so both ends must agree on the enum numbering.
        /// </summary>
        [XmlAttribute("indicatorState")]
        public int IndicatorState { get; set; }

        [XmlAttribute("lockedResources")]
        public int LockedResources { get; set; }

        [XmlAttribute("reservationMode")]
        public int ReservationMode { get; set; }

        /// <summary>
        /// Creates the wire form of a state; null for null.
        /// </summary>
        public static StateDescriptionType FromStateDescription(StateDescription state)
        {
            // A null state gives null rather than an empty wire object; otherwise each call builds
            // a new object.
            return state == null ? null : new StateDescriptionType
            {
                IsMachineIdle = state.IsMachineIdle,
                IsMachineIdleOrWaiting = state.IsMachineIdleOrWaiting,
                IsActivityExecution = state.IsActivityExecution,
                IndicatorState = (int)state.IndicatorState,
                LockedResources = (int)state.LockedResources,
                ReservationMode = (int)state.ReservationMode,
            };
        }

        /// <summary>
        /// Creates the state of this wire form.
        /// </summary>
        public StateDescription ToStateDescription()
        {
            // Never returns null, and the casts do not validate: an unknown integer comes back as
            // an unnamed enum value instead of an error.
            return new StateDescription
            {
                IsMachineIdle = IsMachineIdle,
                IsMachineIdleOrWaiting = IsMachineIdleOrWaiting,
                IsActivityExecution = IsActivityExecution,
                IndicatorState = (IndicatorState)IndicatorState,
                LockedResources = (PalLockableResources)LockedResources,
                ReservationMode = (AccessMode)ReservationMode,
            };
        }
    }
}
