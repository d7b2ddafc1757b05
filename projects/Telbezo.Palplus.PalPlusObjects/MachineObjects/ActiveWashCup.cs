/*
 * Wraps a machine data object as a typed model object tagged with TypeName, and exposes two
 * integer parameters through accessors bound to this instance and a parameter name.
 * CreateUpdateObject returns a converted copy of the same type, and Metadata reads the class's own
 * attribute back by reflection.
 */
using System;
using System.Windows;
using System.Reflection;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
    public class ActiveWashCup : Telbezo.Palplus.PalPlusApi.MachineObjectData, ICreatable, IEditChildrenProhibited, ILcMsWashStation
    {
        public const string TypeName = "ActiveWashCupDescription";
        #region context
        #region construction

        internal ActiveWashCup(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base((Telbezo.Palplus.PalPlusApi.IMachineObjectData)dataObject)
        {
        }

        /// <summary>
        /// Hides rather than overrides the base method, so a call through a base-typed reference
        /// returns the base result, not this typed one.
        /// </summary>
        public new ActiveWashCup CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<ActiveWashCup>(base.CreateUpdateObject());
        }
        #endregion

        private static ModelObjectAttribute Metadata
        {
            get
                {
                object[] attributes = typeof(ActiveWashCup).GetCustomAttributes(typeof(ModelObjectAttribute), false);
                return attributes[0] as ModelObjectAttribute;
                }
        }
        #endregion
        #region public
        
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
            }
        
        public ParameterAccessor<int> WashVialCount
        {
            get { return new ParameterAccessor<int>(this, "WashVialCount"); }
            }
        
        #endregion
    }
}
