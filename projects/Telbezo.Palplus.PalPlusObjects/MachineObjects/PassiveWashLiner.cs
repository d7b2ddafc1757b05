/*
 * Wraps a machine data object as a typed model object with the same nine parameter names and the
 * same four interfaces as ActiveWashCupLiner and PassiveWashLiner80; only the class and its
 * TypeName differ. Each parameter property yields a fresh ParameterAccessor tied to this instance,
 * and CreateUpdateObject converts the base update object back to PassiveWashLiner.
 */
using System;
using System.Windows;
using System.Reflection;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
    public class PassiveWashLiner : Telbezo.Palplus.PalPlusApi.MachineObjectData, IPenetratable, IMoveTarget, IWashSource, ITeachable
    {
        public const string TypeName = "PassiveWashLinerDescription";
        #region context
        #region construction

        /// <summary>
        /// The cast to IMachineObjectData decides which base constructor overload runs; the
        /// constructor is internal, so outside code cannot create instances directly.
        /// </summary>
        internal PassiveWashLiner(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base((Telbezo.Palplus.PalPlusApi.IMachineObjectData)dataObject)
        {
        }

        /// <summary>
        /// Hidden with new, not overridden: base-typed callers get the base method's result without
        /// this conversion.
        /// </summary>
        public new PassiveWashLiner CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<PassiveWashLiner>(base.CreateUpdateObject());
        }
        #endregion

        private static ModelObjectAttribute Metadata
        {
            get
                {
                // The attribute array is fetched again on every access, and element 0 is read
                // without a length check.
                object[] attributes = typeof(PassiveWashLiner).GetCustomAttributes(typeof(ModelObjectAttribute), false);
                return attributes[0] as ModelObjectAttribute;
                }
        }
        #endregion
        #region public
        
        public ParameterAccessor<int> Index
        {
            get { return new ParameterAccessor<int>(this, "Index"); }
            }
        
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
            }
        
        /// <summary>
        /// The distance, volume, speed and depth values are all double accessors, while Index and
        /// MaxIndex above are int.
        /// </summary>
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
        

        #endregion
    }
}
