/*
 * Exposes a machine data object as a typed model object with an index limit and a wash vial count,
 * each returned as a new integer ParameterAccessor bound to this instance. CreateUpdateObject
 * converts the base method's update object back to LcMsWashStation, and Metadata fetches the
 * class's ModelObject attribute by reflection.
 */
using System;
using System.Windows;
using System.Reflection;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
    public class LcMsWashStation : Telbezo.Palplus.PalPlusApi.MachineObjectData, ICreatable, IEditChildrenProhibited, ILcMsWashStation
    {
        public const string TypeName = "LcMsWashStationDescription";
        #region context
        #region construction

        internal LcMsWashStation(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base((Telbezo.Palplus.PalPlusApi.IMachineObjectData)dataObject)
        {
        }

        /// <summary>
        /// Uses new rather than override, so the typed result is returned only when the call is
        /// made on an LcMsWashStation reference.
        /// </summary>
        public new LcMsWashStation CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<LcMsWashStation>(base.CreateUpdateObject());
        }
        #endregion

        private static ModelObjectAttribute Metadata
        {
            get
                {
                object[] attributes = typeof(LcMsWashStation).GetCustomAttributes(typeof(ModelObjectAttribute), false);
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
