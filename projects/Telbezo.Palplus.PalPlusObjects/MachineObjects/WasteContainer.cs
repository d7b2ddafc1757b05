/*
 * Wraps a machine data object as a typed model object with one integer parameter, the index limit,
 * read through a new ParameterAccessor on each access. CreateUpdateObject converts the base update
 * object back to WasteContainer, and Metadata reads its ModelObject attribute by reflection.
 */
using System;
using System.Windows;
using System.Reflection;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
    public class WasteContainer : Telbezo.Palplus.PalPlusApi.MachineObjectData, ICreatable, ITeachTarget, IVialContainer, IMoveTarget
    {
        public const string TypeName = "WasteContainerDescription";
        #region context
        #region construction

        internal WasteContainer(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base((Telbezo.Palplus.PalPlusApi.IMachineObjectData)dataObject)
        {
        }

        /// <summary>
        /// Hides the base method with new; only calls on a WasteContainer reference return the
        /// typed result.
        /// </summary>
        public new WasteContainer CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<WasteContainer>(base.CreateUpdateObject());
        }
        #endregion

        private static ModelObjectAttribute Metadata
        {
            get
                {
                object[] attributes = typeof(WasteContainer).GetCustomAttributes(typeof(ModelObjectAttribute), false);
                return attributes[0] as ModelObjectAttribute;
                }
        }
        #endregion
        #region public
        
        /// <summary>
        /// The accessor is keyed by the literal name, not by the property name.
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
            }
        
        #endregion
    }
}
