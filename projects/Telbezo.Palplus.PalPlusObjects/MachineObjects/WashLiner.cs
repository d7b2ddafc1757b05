/*
 * Wraps a machine data object as a typed model object with the nine liner parameters also found on
 * PassiveWashLiner, plus a maximum flow rate and two integer rinse settings. Unlike the other
 * liner classes, it declares only IWashLiner. Every parameter property returns a new
 * ParameterAccessor tied to this instance and a literal name, and CreateUpdateObject converts the
 * base update object back to WashLiner.
 */
using System;
using System.Windows;
using System.Reflection;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
    public class WashLiner : Telbezo.Palplus.PalPlusApi.MachineObjectData, IWashLiner
    {
        public const string TypeName = "WashLinerDescription";
        #region context
        #region construction

        /// <summary>
        /// Internal, so construction stays inside this assembly; the cast chooses the base
        /// constructor overload taking IMachineObjectData.
        /// </summary>
        internal WashLiner(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base((Telbezo.Palplus.PalPlusApi.IMachineObjectData)dataObject)
        {
        }

        /// <summary>
        /// Declared with new, so a call through a MachineObjectData reference runs the base method
        /// without the conversion to WashLiner.
        /// </summary>
        public new WashLiner CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<WashLiner>(base.CreateUpdateObject());
        }
        #endregion

        private static ModelObjectAttribute Metadata
        {
            get
                {
                // No caching: every access repeats the reflection lookup, and element 0 is read
                // with no length check.
                object[] attributes = typeof(WashLiner).GetCustomAttributes(typeof(ModelObjectAttribute), false);
                return attributes[0] as ModelObjectAttribute;
                }
        }
        #endregion
        #region public

        /// <summary>
        /// Apart from the two rinse settings below, this is the only accessor here with no
        /// counterpart in the other liner classes.
        /// </summary>
        public ParameterAccessor<double> MaxFlowRate
        {
            get { return new ParameterAccessor<double>(this, "MaxFlowRate"); }
            }
        
        public ParameterAccessor<int> Index
        {
            get { return new ParameterAccessor<int>(this, "Index"); }
            }
        
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
            }
        
        public ParameterAccessor<double> VoidDistance
        {
            get { return new ParameterAccessor<double>(this, "VoidDistance"); }
            }
        
        public ParameterAccessor<double> Volume
        {
            get { return new ParameterAccessor<double>(this, "Volume"); }
            }
        
        public ParameterAccessor<double> ZTolerance
        {
            get { return new ParameterAccessor<double>(this, "ZTolerance"); }
            }
        
        public ParameterAccessor<double> PenetrationSpeed
        {
            get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); }
            }
        
        public ParameterAccessor<double> DepenetrationSpeed
        {
            get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); }
            }
        
        public ParameterAccessor<double> MaxNdlPenetrDepth
        {
            get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); }
            }
        
        public ParameterAccessor<double> DefNdlPenetrDepth
        {
            get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); }
            }
        
        /// <summary>
        /// Both rinse settings are int accessors with distinct names; nothing in this class ties
        /// them to Volume or MaxFlowRate.
        /// </summary>
        public ParameterAccessor<int> PreRinseLiner
        {
            get { return new ParameterAccessor<int>(this, "PreRinseLiner"); }
            }
        
        public ParameterAccessor<int> PostRinseLiner
        {
            get { return new ParameterAccessor<int>(this, "PostRinseLiner"); }
            }
        

        #endregion
    }
}
