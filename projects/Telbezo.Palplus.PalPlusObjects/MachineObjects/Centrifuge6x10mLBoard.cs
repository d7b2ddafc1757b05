/*
 * Presents a centrifuge board as a typed MachineObjectData view with three integer parameters: a
 * write-map id, an error value and a state value. Each accessor is created on demand against this
 * instance, and CreateUpdateObject turns the base update copy back into this type.
 */
using System.Linq;
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Centrifuge6x10mLBoard : MachineObjectData, IPalBusObject
    {
        public const string TypeName = "Centrifuge6x10mLBoardDescription";

        #region Internal instantiation

        internal Centrifuge6x10mLBoard(MachineObjectData dataObject)
            : base(dataObject)
        { }

        #endregion

        #region Public API

        /// <summary>
        /// Creates an object of type Centrifuge6x10mLBoard from the base type MachineObjectData. If the conversion is not supported,
        /// an exception is thrown.
        /// </summary>
        public Centrifuge6x10mLBoard CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<Centrifuge6x10mLBoard>();
        }

        #endregion

        #region Metadata

        private static ModelObjectAttribute Metadata
        {
            // Reads the attribute by reflection on each call; if the ModelObject attribute were
            // missing from this class, index [0] would throw.
            get { return typeof(Centrifuge6x10mLBoard).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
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
        /// Error and state are raw ints; no code at this layer maps them to meanings.
        /// </summary>
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }

        #endregion
    }
}
