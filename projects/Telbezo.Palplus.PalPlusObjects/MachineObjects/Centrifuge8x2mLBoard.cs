/*
 * Presents a centrifuge board as a typed view over MachineObjectData that exposes just a write-map
 * id, an error value and a state value, all as ints. Accessors are created per read against this
 * instance, and CreateUpdateObject converts the base update copy back into this type.
 */
using System.Linq;
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Centrifuge8x2mLBoard : MachineObjectData, IPalBusObject
    {
        public const string TypeName = "Centrifuge8x2mLBoardDescription";

        #region Internal instantiation

        internal Centrifuge8x2mLBoard(MachineObjectData dataObject)
            : base(dataObject)
        { }

        #endregion

        #region Public API

        /// <summary>
        /// Creates an object of type Centrifuge8x2mLBoard from the base type MachineObjectData. If the conversion is not supported,
        /// an exception is thrown.
        /// </summary>
        public Centrifuge8x2mLBoard CreateUpdateObject()
        {
            // Shadows the base method; a MachineObjectData-typed call skips this conversion.
            return base.CreateUpdateObject().ToModelObject<Centrifuge8x2mLBoard>();
        }

        #endregion

        #region Metadata

        private static ModelObjectAttribute Metadata
        {
            // One reflection lookup per read, with no cache.
            get { return typeof(Centrifuge8x2mLBoard).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion

        #region Parameters

        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }

        /// <summary>
        /// DeviceError and DeviceState stay raw integers here; their codes are not decoded by this
        /// class.
        /// </summary>
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }

        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }

        #endregion
    }
}
