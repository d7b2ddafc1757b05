/*
 * Wraps a standard wash station's MachineObjectData in a typed class implementing IWashStation.
 * Its two parameters, MaxIndex and WashVialCount, are reached through per-call ParameterAccessor
 * objects keyed by name. CreateUpdateObject returns a copy typed as StandardWashStation.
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
    public class StandardWashStation : MachineObjectData, IWashStation
    {
        public const string TypeName = "StandardWashStationDescription";

        internal StandardWashStation(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Declared new, so it hides the base method. Only a StandardWashStation reference gets the
        /// copy converted by ToModelObject.
        /// </summary>
        public new StandardWashStation CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<StandardWashStation>();
        }

        #region Metadata Helper

        static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(StandardWashStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
        #endregion
        #region IWashStation implementation

        /// <summary>
        /// Defaults to -1, and WashVialCount below defaults to 1, the same defaults as the fast
        /// wash station. No range is declared for either.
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
        #endregion IWashStation implementation
    }
}
