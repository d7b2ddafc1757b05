/*
 * Presents a stack drawer as a typed class over MachineObjectData, implementing IDrawer. It holds
 * three integer parameters: a drawer status, a slot count and a magnet plate location, all
 * defaulting to 0. Each is reached through a new ParameterAccessor named like its metadata, and
 * CreateUpdateObject returns a StackDrawer-typed copy.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class StackDrawer : MachineObjectData, IDrawer
    {
        public const string TypeName = "StackDrawerDescription";

        internal StackDrawer(MachineObjectData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Hides the base method with new. ToModelObject re-types the copy as StackDrawer.
        /// </summary>
        public new StackDrawer CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<StackDrawer>();
        }

        #region Metadata Helper

        static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(StackDrawer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
        #endregion

        #region Parameters

        /// <summary>
        /// Defaults to 0 and, unlike the other parameters here, declares no Description.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "DrawerStatus", DefaultValue = 0)]
        public ParameterAccessor<int> DrawerStatus
        {
            get { return new ParameterAccessor<int>(this, "DrawerStatus"); }
        }

        /// <summary>
        /// Slot count defaults to 0, and the metadata declares no range.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "SlotCount", Description = "PalParam_SlotCount_Description", DefaultValue = 0)]
        public ParameterAccessor<int> SlotCount
        {
            get { return new ParameterAccessor<int>(this, "SlotCount"); }
        }
        #endregion

        /// <summary>
        /// Defaults to 0 with the unit string "No".
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "MagnetPlateLocation", DefaultValue = 0, Unit = "No", Description = "PalParam_MagnetPlateLocation_Description")]
        public ParameterAccessor<int> MagnetPlateLocation
        {
            get { return new ParameterAccessor<int>(this, "MagnetPlateLocation"); }
        }
    }
}
