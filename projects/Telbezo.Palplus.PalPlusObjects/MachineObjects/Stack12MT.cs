/*
 * Models a stack without temperature parameters as a typed view over MachineObjectData,
 * implementing IStack. It declares a hardware write map id, numeric device error and state, five
 * drawer settings marked part of the container, and a strip distance. Each parameter property
 * returns a new ParameterAccessor keyed by the same name its attribute declares.
 * CreateUpdateObject gives back a copy re-typed as Stack12MT.
 */
using System.ComponentModel;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Stack12MT : MachineObjectData, IStack
    {
        public const string TypeName = "Stack12MTDescription";

        /// <summary>
        /// Internal, so only this assembly can wrap existing data as a Stack12MT. The data goes to
        /// the base unchanged.
        /// </summary>
        internal Stack12MT(MachineObjectData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// The new modifier hides the base method. A caller holding a MachineObjectData reference
        /// gets the untyped base copy instead of this conversion.
        /// </summary>
        public new Stack12MT CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<Stack12MT>();
        }

        #region Metadata Helper

        static ModelObjectAttribute Metadata
        {
            get
            {
                // With inherit false, only this class's own ModelObject attribute is found.
                // Indexing [0] throws if it is missing.
                return typeof(Stack12MT).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
        #endregion

        #region Hardware Parameters
        /// <summary>
        /// The write map id has no declared default.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "DeviceWriteMapId", Description = "PalParam_DeviceWriteMapId_Description")]
        public ParameterAccessor<int> DeviceWriteMapId
        {
            // A fresh accessor per get. Its string must stay equal to the metadata Name above.
            get {return new ParameterAccessor<int>(this, "DeviceWriteMapId");}
        }
        #endregion

        #region State Parameters
        /// <summary>
        /// Error and state are plain numbers here, and this class attaches no meaning to particular
        /// values.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "DeviceError", DefaultValue = "", Description = "PalParam_DeviceError_Description")]
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "DeviceState", DefaultValue = "", Description = "PalParam_DeviceState_Description")]
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }
        #endregion

        #region Drawer Parameters

        /// <summary>
        /// Drawer percentages are bounded by metadata to 0..100. Speeds default to 30 and currents
        /// to 60 in both directions, the same defaults the Peltier stacks use.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = true, ParameterDataSubType = ParameterDataSubType.Number, Name = "DrawerOpenSpeed", DefaultValue = 30, Unit = "%", Description = "PalParam_MoveSpeed_Description",
            MinValue = 0, MaxValue = 100)]
        public ParameterAccessor<double> DrawerOpenSpeed
        {
            get { return new ParameterAccessor<double>(this, "DrawerOpenSpeed"); }
        }

        [ParameterMetadata(IsPartOfContainer = true, ParameterDataSubType = ParameterDataSubType.Number, Name = "DrawerOpenCurrent", DefaultValue = 60, Unit = "%", Description = "PalParam_MoveCurrent_Description",
            MinValue = 0, MaxValue = 100)]
        public ParameterAccessor<double> DrawerOpenCurrent
        {
            get { return new ParameterAccessor<double>(this, "DrawerOpenCurrent"); }
        }

        [ParameterMetadata(IsPartOfContainer = true, ParameterDataSubType = ParameterDataSubType.Number, Name = "DrawerCloseSpeed", DefaultValue = 30, Unit = "%", Description = "PalParam_MoveSpeed_Description",
            MinValue = 0, MaxValue = 100)]
        public ParameterAccessor<double> DrawerCloseSpeed
        {
            get { return new ParameterAccessor<double>(this, "DrawerCloseSpeed"); }
        }

        [ParameterMetadata(IsPartOfContainer = true, ParameterDataSubType = ParameterDataSubType.Number, Name = "DrawerCloseCurrent", DefaultValue = 60, Unit = "%", Description = "PalParam_MoveCurrent_Description",
            MinValue = 0, MaxValue = 100)]
        public ParameterAccessor<double> DrawerCloseCurrent
        {
            get { return new ParameterAccessor<double>(this, "DrawerCloseCurrent"); }
        }

        /// <summary>
        /// The only Boolean in the drawer group, false by default and part of the container.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = true, ParameterDataSubType = ParameterDataSubType.Boolean, Name = "DrawerSensors", DefaultValue = false, Description = "PalParam_DrawerSensors_Description")]
        public ParameterAccessor<bool> DrawerSensors
        {
            get { return new ParameterAccessor<bool>(this, "DrawerSensors"); }
        }

        #endregion Drawer Parameters

        /// <summary>
        /// Strip distance declares no default and no unit, and is not part of the container, unlike
        /// the drawer settings above.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "StripDistanceX", Description = "PalParam_StripMovementDistance_Description")]
        public ParameterAccessor<double> StripDistanceX
        {
            // Builds a new accessor per call, named with the same string as the metadata above.
            get {return new ParameterAccessor<double>(this, "StripDistanceX");}
        }
    }
}
