/*
 * Gives a large-volume solvent station a typed view over MachineObjectData, with a numeric
 * MaxIndex and a text parameter naming a child object. Both are reached through per-call
 * ParameterAccessor objects keyed by name. CreateUpdateObject hands back a copy that keeps this
 * class's type.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class LargeVolumeSolventStation : MachineObjectData, ILargeVolumeSolventStation
    {
        public const string TypeName = "LargeVolumeSolventStationDescription";

        internal LargeVolumeSolventStation(MachineObjectData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// The new modifier hides the base method. The base copy is re-typed with ToModelObject so
        /// the caller keeps a LargeVolumeSolventStation.
        /// </summary>
        public new LargeVolumeSolventStation CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<LargeVolumeSolventStation>();
        }

        #region Metadata Helper

        static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(LargeVolumeSolventStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
        #endregion

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, DefaultValue = -1, Name = "MaxIndex", Description = "PalParam_LargeVolMaxWashVials_Description")]
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

        /// <summary>
        /// Text parameter defaulting to "SolventSlot01". The large-volume wash station declares the
        /// same parameter name with "WashSlot01", so the default depends on the station class.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Text, Name = "ChildNameZeroOffsetToParent", DefaultValue = "SolventSlot01", Description = "PalParam_ChildNameZeroOffsetToParent_Description")]
        public ParameterAccessor<string> ChildNameZeroOffsetToParent
        {
            get { return new ParameterAccessor<string>(this, "ChildNameZeroOffsetToParent"); }
        }
    }
}
