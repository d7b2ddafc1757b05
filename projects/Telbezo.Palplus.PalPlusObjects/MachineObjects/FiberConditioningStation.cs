/*
 * Wraps a machine data object as a typed model object whose parameters fall into three groups. The
 * first holds integer device status values. The second holds temperature values, a sensor offset
 * and gain, and a boolean standby switch. The third holds needle penetration speeds and depths.
 * Each parameter property returns a new ParameterAccessor bound to this instance and a parameter
 * name, so reads and writes go through that accessor rather than through any field here.
 * CreateUpdateObject converts the base update object back to this type.
 */
using System;
using System.Windows;
using System.Reflection;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
    public class FiberConditioningStation : Telbezo.Palplus.PalPlusApi.MachineObjectData, ITemperatureControl, IObstacle, ITeachTarget, IConditioningStation, IPenetratable, IMoveTarget, IDataPublisher, IPalBusObject
    {
        /// <summary>
        /// A public const is copied into any assembly that uses it at compile time, so changing
        /// this string means rebuilding those assemblies as well.
        /// </summary>
        public const string TypeName = "FiberConditioningStationDescription";
        #region context
        #region construction

        /// <summary>
        /// The explicit cast to IMachineObjectData picks the base constructor overload that takes
        /// the interface; only code in this assembly can call it.
        /// </summary>
        internal FiberConditioningStation(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base((Telbezo.Palplus.PalPlusApi.IMachineObjectData)dataObject)
        {
        }

        /// <summary>
        /// Declared with new, so it hides the base method: only callers holding a
        /// FiberConditioningStation reference get the typed result.
        /// </summary>
        public new FiberConditioningStation CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<FiberConditioningStation>(base.CreateUpdateObject());
        }
        #endregion

        private static ModelObjectAttribute Metadata
        {
            get
                {
                // Passing false for inherit limits the search to attributes declared on this
                // class; the result is not cached, so each access repeats the reflection.
                object[] attributes = typeof(FiberConditioningStation).GetCustomAttributes(typeof(ModelObjectAttribute), false);
                return attributes[0] as ModelObjectAttribute;
                }
        }
        #endregion
        #region public
        
        /// <summary>
        /// Device status values are integers; the accessor's type argument is the only place their
        /// type is stated.
        /// </summary>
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
        
        public ParameterAccessor<double> ActualTemperature
        {
            get { return new ParameterAccessor<double>(this, "ActualTemperature"); }
            }
        
        public ParameterAccessor<double> TemperatureSetpoint
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); }
            }
        
        public ParameterAccessor<double> MaxTemperature
        {
            get { return new ParameterAccessor<double>(this, "MaxTemperature"); }
            }
        
        public ParameterAccessor<double> MinTemperature
        {
            get { return new ParameterAccessor<double>(this, "MinTemperature"); }
            }
        
        public ParameterAccessor<double> StandbyTemperature
        {
            get { return new ParameterAccessor<double>(this, "StandbyTemperature"); }
            }
        
        public ParameterAccessor<double> PenetrationSpeed
        {
            get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); }
            }
        
        public ParameterAccessor<double> DepenetrationSpeed
        {
            get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); }
            }
        
        public ParameterAccessor<double> DefNdlPenetrDepth
        {
            get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); }
            }
        
        public ParameterAccessor<double> MaxNdlPenetrDepth
        {
            get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); }
            }
        
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
            }
        
        /// <summary>
        /// Offset and gain are separate named parameters; nothing in this class combines them with
        /// ActualTemperature.
        /// </summary>
        public ParameterAccessor<double> TemperatureSensorOffset
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
            }
        
        public ParameterAccessor<double> TemperatureSensorGain
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
            }
        
        /// <summary>
        /// The only boolean parameter in this class, sitting beside StandbyTemperature, which is a
        /// double under its own name.
        /// </summary>
        public ParameterAccessor<bool> StandbyTempControl
        {
            get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
            }
        
        #endregion
    }
}
