/*
 * Presents a large-volume wash station as a typed class over MachineObjectData, implementing
 * ILargeVolumeWashStation. It carries the same MaxIndex and WashVialCount pair as the other wash
 * stations plus a child-name text parameter. Every parameter property returns a new
 * ParameterAccessor that names its parameter with the same string as its metadata.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject,
        TypeName)]
    public class LargeVolumeWashStation : MachineObjectData, ILargeVolumeWashStation
    {
        public const string TypeName = "LargeVolumeWashStationDescription";

        internal LargeVolumeWashStation(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Hides rather than overrides the base method. Converting with ToModelObject is what gives
        /// the caller a LargeVolumeWashStation instead of plain data.
        /// </summary>
        public new LargeVolumeWashStation CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<LargeVolumeWashStation>();
        }

        #region Metadata Helper

        static ModelObjectAttribute Metadata
        {
            get
            {
                // Looks only at attributes declared on this class, not inherited ones. It throws
                // at index 0 if none is present.
                return typeof(LargeVolumeWashStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
        #endregion
        #region IWashStation implementation

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, DefaultValue = -1, Name = "MaxIndex", Description = "PalParam_LargeVolMaxWashVials_Description")]
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

        /// <summary>
        /// Defaults to 1 with MaxIndex at -1, the same defaults as the standard wash station. The
        /// description key is the large-volume variant.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, DefaultValue = 1, Name = "WashVialCount", Description = "PalParam_LargeVolWashVialCount_Description")]
        public ParameterAccessor<int> WashVialCount
        {
            get { return new ParameterAccessor<int>(this, "WashVialCount"); }
        }
        #endregion IWashStation implementation

        /// <summary>
        /// Defaults to "WashSlot01", whereas the solvent station's parameter of the same name
        /// defaults to "SolventSlot01".
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Text, Name = "ChildNameZeroOffsetToParent", DefaultValue = "WashSlot01", Description = "PalParam_ChildNameZeroOffsetToParent_Description")]
        public ParameterAccessor<string> ChildNameZeroOffsetToParent
        {
            get { return new ParameterAccessor<string>(this, "ChildNameZeroOffsetToParent"); }
        }
    }
}
