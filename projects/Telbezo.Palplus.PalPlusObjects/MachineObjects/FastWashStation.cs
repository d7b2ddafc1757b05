/*
 * Wraps a fast wash station's shared MachineObjectData in a typed class. Every parameter property
 * returns a new ParameterAccessor bound to this object and a parameter name, and its attribute
 * declares the parameter's type, default and description key. Instances are created only inside
 * this assembly from an existing data object.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject,
        TypeName)]
    public class FastWashStation : MachineObjectData, IFastWashStation
    {
        public const string TypeName = "FastWashStationDescription";

        internal FastWashStation(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Declared with new, so it hides the base method rather than overriding it. Only a call
        /// through a FastWashStation reference gets the copy converted by ToModelObject; a call
        /// through a MachineObjectData reference gets the base result.
        /// </summary>
        public new FastWashStation CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<FastWashStation>();
        }

        #region Metadata Helper

        /// <summary>
        /// Reads the ModelObject attribute of this exact class by reflection, since inherit is
        /// false. Indexing [0] throws if the attribute is ever removed from the class.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(FastWashStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
        #endregion Metadata Helper

        #region Hardware Parameters

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "DeviceWriteMapId", Description = "PalParam_DeviceWriteMapId_Description")]
        public ParameterAccessor<int> DeviceWriteMapId
        {
            // Builds a fresh accessor on every get. Its name string repeats the metadata Name
            // above, so a rename must change both.
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }

        #endregion Hardware Parameters

        #region State Parameters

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
        #endregion State Parameters

        #region IFastWashStation implementation

        /// <summary>
        /// Defaults to -1, while WashVialCount below defaults to 1. Neither attribute declares a
        /// MinValue or MaxValue, so the metadata does not bound either count.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, DefaultValue = -1, Name = "MaxIndex", Description = "PalParam_MaxWashVials_Description")]
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, DefaultValue = 1, Name = "WashVialCount", Description = "PalParam_WashVialCount_Description")]
        public ParameterAccessor<int> WashVialCount
        {
            get { return new ParameterAccessor<int>(this, "WashVialCount"); }
        }
        #endregion IFastWashStation implementation
    }
}
