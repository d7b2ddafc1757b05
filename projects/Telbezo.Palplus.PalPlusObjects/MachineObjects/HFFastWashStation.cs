/*
 * Wraps a machine data object as a typed model object that exposes integer device status values,
 * an index limit, a wash vial count, and two numbered pairs of flow-factor and rinse-duration
 * defaults. Each parameter property creates a new ParameterAccessor per read, bound to this
 * instance and a literal parameter name. CreateUpdateObject returns the base update object
 * converted to this type.
 */
using System;
using System.Windows;
using System.Reflection;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
    public class HFFastWashStation : Telbezo.Palplus.PalPlusApi.MachineObjectData, IEditChildrenProhibited, IFastWashStation, IPumpModule, IPalBusObject
    {
        public const string TypeName = "HFFastWashStationDescription";
        #region context
        #region construction
        
        /// <summary>
        /// Internal constructor, so instances are created only inside this assembly, from an
        /// existing data object.
        /// </summary>
        internal HFFastWashStation(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
            : base((Telbezo.Palplus.PalPlusApi.IMachineObjectData)dataObject)
        {
        }
        /// <summary>
        /// Hides the base method with new; a call made through a MachineObjectData reference gets
        /// the untyped base result instead.
        /// </summary>
        public new HFFastWashStation CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<HFFastWashStation>(base.CreateUpdateObject());
        }
        #endregion

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Index 0 is read without a length check, so the ModelObject attribute on this
                // class must stay in place or the getter throws.
                object[] attributes = typeof(HFFastWashStation).GetCustomAttributes(typeof(ModelObjectAttribute), false);
                return attributes[0] as ModelObjectAttribute;
            }
        }

        #endregion //context
        #region public

        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
            }
        
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
            }
        
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
            }
        
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
            }
        
        public ParameterAccessor<int> WashVialCount
        {
            get { return new ParameterAccessor<int>(this, "WashVialCount"); }
            }
        
        /// <summary>
        /// The suffixes 1 and 2 make four distinct parameter names; each pair keeps a factor and a
        /// duration under the same number.
        /// </summary>
        public ParameterAccessor<double> DefaultFlowFactor1
        {
            get { return new ParameterAccessor<double>(this, "DefaultFlowFactor1"); }
            }
        
        public ParameterAccessor<double> DefaultFlowFactor2
        {
            get { return new ParameterAccessor<double>(this, "DefaultFlowFactor2"); }
            }
        
        public ParameterAccessor<double> DefaultRinseDuration1
        {
            get { return new ParameterAccessor<double>(this, "DefaultRinseDuration1"); }
            }
        
        public ParameterAccessor<double> DefaultRinseDuration2
        {
            get { return new ParameterAccessor<double>(this, "DefaultRinseDuration2"); }
            }
        

        #endregion
    }
}
