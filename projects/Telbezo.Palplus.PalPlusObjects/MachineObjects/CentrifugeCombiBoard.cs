/*
 * Presents a centrifuge board as a typed MachineObjectData view that carries only the device
 * write-map id, error and state as ints, each reached through an accessor created on demand;
 * CreateUpdateObject converts the base update copy back into this type.
 */
using System.Linq;
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class CentrifugeCombiBoard : MachineObjectData, IPalBusObject
    {
        public const string TypeName = "CentrifugeCombiBoardDescription";

        #region Internal instantiation

        /// <summary>
        /// Internal constructor: only this assembly can wrap an existing data object as a board.
        /// </summary>
        internal CentrifugeCombiBoard(MachineObjectData dataObject)
            : base(dataObject)
        { }

        #endregion

        #region Public API

        /// <summary>
        /// Creates an object of type CentrifugeCombiBoard from the base type MachineObjectData. If the conversion is not supported,
        /// an exception is thrown.
        /// </summary>
        public CentrifugeCombiBoard CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<CentrifugeCombiBoard>();
        }

        #endregion

        #region Metadata

        private static ModelObjectAttribute Metadata
        {
            // Reflects on each call; removing the attribute makes index [0] throw.
            get { return typeof(CentrifugeCombiBoard).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion

        #region Parameters

        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }

        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }

        /// <summary>
        /// State and error are raw integers with no decoding at this layer.
        /// </summary>
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }

        #endregion
    }
}
