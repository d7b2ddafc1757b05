/*
 * Wraps a machine data object as a typed model object with an index limit and a wash vial count,
 * each read through a freshly built integer accessor. Its TypeName string and class name are what
 * set it apart from LcMsWashStation and ActiveWashCup, which declare the same interfaces and
 * parameters. CreateUpdateObject converts the base update object back to this type.
 */
using System;
using System.Windows;
using System.Reflection;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
    public class LcMs80WashStation : Telbezo.Palplus.PalPlusApi.MachineObjectData, ICreatable, IEditChildrenProhibited, ILcMsWashStation
    {
        /// <summary>
        /// This constant is the second argument of the attribute above, so editing it changes the
        /// attribute's value too.
        /// </summary>
        public const string TypeName = "LcMs80WashStationDescription";
        #region context
        #region construction

        internal LcMs80WashStation(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base((Telbezo.Palplus.PalPlusApi.IMachineObjectData)dataObject)
        {
        }

        public new LcMs80WashStation CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<LcMs80WashStation>(base.CreateUpdateObject());
        }
        #endregion

        private static ModelObjectAttribute Metadata
        {
            get
                {
                object[] attributes = typeof(LcMs80WashStation).GetCustomAttributes(typeof(ModelObjectAttribute), false);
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
