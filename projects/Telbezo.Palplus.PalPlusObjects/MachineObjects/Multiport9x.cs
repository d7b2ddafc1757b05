/*
 * Wraps a machine data object as a typed model object with a single integer parameter, the index
 * limit, read through an accessor bound to this instance. CreateUpdateObject converts the base
 * update object to this type.
 */
using System;
using System.Windows;
using System.Reflection;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
    public class Multiport9x : Telbezo.Palplus.PalPlusApi.MachineObjectData, ICreatable, IEditChildrenProhibited, ITeachTarget, IObstacle, IIndexableComposite, IMoveTarget, IWasteTarget
    {
        public const string TypeName = "Multiport9xDescription";
        #region context
        #region construction

        /// <summary>
        /// Internal, so instances come only from inside this assembly.
        /// </summary>
        internal Multiport9x(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base((Telbezo.Palplus.PalPlusApi.IMachineObjectData)dataObject)
        {
        }

        public new Multiport9x CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<Multiport9x>(base.CreateUpdateObject());
        }
        #endregion

        private static ModelObjectAttribute Metadata
        {
            get
                {
                object[] attributes = typeof(Multiport9x).GetCustomAttributes(typeof(ModelObjectAttribute), false);
                return attributes[0] as ModelObjectAttribute;
                }
        }
        #endregion
        #region public
        
        /// <summary>
        /// The accessor is created anew on each read and keyed by the literal name, which
        /// Multiport9xPosition also uses for its own MaxIndex.
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
            }
        
        #endregion
    }
}
