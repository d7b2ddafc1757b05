/*
 * Presents a generic gripper tool module as typed, read-only properties over values that the
 * DynamicModule base keeps under string keys. The attribute registers the class as a Module model
 * object under the same name that TypeName returns. Each getter calls TryGetValue with its own key
 * and its own type, and returns the found value or null when the lookup fails. Value-type settings
 * are exposed as nullable, so an absent entry stays distinct from zero or false. The class
 * declares no fields and no setters, so every value comes from the keyed store.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// TypeName below repeats this registration name as a separate literal, so the two must be
    /// edited together to stay equal.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolGenericGripperDescription")]
    public class ToolGenericGripper : DynamicModule, IToolGenericGripper
    {
        /// <summary>
        /// Internal, so only code in this assembly can create the module; the body is empty because
        /// the class holds no state of its own.
        /// </summary>
        internal ToolGenericGripper()
        {

        }
        public static string TypeName { get { return "ToolGenericGripperDescription"; } }

        /// <summary>
        /// Reads the attribute on this class back by reflection, with false excluding inherited
        /// attributes; taking element [0] depends on the DriverModelObject attribute above staying
        /// in place.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ToolGenericGripper).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// The string literal is the lookup key, not the property name, so renaming the property
        /// alone still reads the same entry, while editing the literal changes which entry is read.
        /// </summary>
        public Quantity Volume { get { Quantity item; if (this.TryGetValue<Quantity>("Volume", out item)) { return item; } return null; } }
        public Quantity Length { get { Quantity item; if (this.TryGetValue<Quantity>("Length", out item)) { return item; } return null; } }
        public string Type { get { string item; if (this.TryGetValue<string>("Type", out item)) { return item; } return null; } }
        public string Location { get { string item; if (this.TryGetValue<string>("Location", out item)) { return item; } return null; } }

        public EuclideanVector CalibrationLeftHead { get { EuclideanVector item; if (this.TryGetValue<EuclideanVector>("CalibrationLeftHead", out item)) { return item; } return null; } }
        public EuclideanVector CalibrationRightHead { get { EuclideanVector item; if (this.TryGetValue<EuclideanVector>("CalibrationRightHead", out item)) { return item; } return null; } }
        /// <summary>
        /// The Int32 is lifted to Int32? on return: a stored 0 gives 0, and only a failed lookup
        /// gives null.
        /// </summary>
        public Int32? ReferencePointIdLeftHead { get { Int32 item; if (this.TryGetValue<Int32>("ReferencePointIdLeftHead", out item)) { return item; } return null; } }
        public Int32? ReferencePointIdRightHead { get { Int32 item; if (this.TryGetValue<Int32>("ReferencePointIdRightHead", out item)) { return item; } return null; } }
        public string DisplayLocation { get { string item; if (this.TryGetValue<string>("DisplayLocation", out item)) { return item; } return null; } }
        public Quantity MountingPlateThickness { get { Quantity item; if (this.TryGetValue<Quantity>("MountingPlateThickness", out item)) { return item; } return null; } }
        public Int32? ToolMapId { get { Int32 item; if (this.TryGetValue<Int32>("ToolMapId", out item)) { return item; } return null; } }
        public Int32? CouplingCount { get { Int32 item; if (this.TryGetValue<Int32>("CouplingCount", out item)) { return item; } return null; } }
        public string ReservedParkSlot { get { string item; if (this.TryGetValue<string>("ReservedParkSlot", out item)) { return item; } return null; } }
        public IModuleReference AdapterType { get { IModuleReference item; if (this.TryGetValue<IModuleReference>("AdapterType", out item)) { return item; } return null; } }
        /// <summary>
        /// Same lifting for bool: a stored false stays false, and only a failed lookup yields null.
        /// </summary>
        public Boolean? UseTeachingAdapter { get { bool item; if (this.TryGetValue<bool>("UseTeachingAdapter", out item)) { return item; } return null; } }
        public Boolean? TeachingAdapterMounted { get { bool item; if (this.TryGetValue<bool>("TeachingAdapterMounted", out item)) { return item; } return null; } }
        public Quantity TeachingAdapterLength { get { Quantity item; if (this.TryGetValue<Quantity>("TeachingAdapterLength", out item)) { return item; } return null; } }
        public Quantity ActuationSpeed { get { Quantity item; if (this.TryGetValue<Quantity>("ActuationSpeed", out item)) { return item; } return null; } }
        public Quantity MinGripCurrentInward { get { Quantity item; if (this.TryGetValue<Quantity>("MinGripCurrentInward", out item)) { return item; } return null; } }
        public Quantity MinGripCurrentOutward { get { Quantity item; if (this.TryGetValue<Quantity>("MinGripCurrentOutward", out item)) { return item; } return null; } }
        public Quantity MaxGripCurrent { get { Quantity item; if (this.TryGetValue<Quantity>("MaxGripCurrent", out item)) { return item; } return null; } }
        public Boolean? HasMagnet { get { bool item; if (this.TryGetValue<bool>("HasMagnet", out item)) { return item; } return null; } }
        public Boolean? SupportsPlungerCalibration { get { bool item; if (this.TryGetValue<bool>("SupportsPlungerCalibration", out item)) { return item; } return null; } }
        public Quantity InstrumentLength { get { Quantity item; if (this.TryGetValue<Quantity>("InstrumentLength", out item)) { return item; } return null; } }
    }
}
