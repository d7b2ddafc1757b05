/*
 * Wraps a machine data object as a typed model object that carries every parameter name of
 * FiberConditioningStation, plus two calibration temperatures and a boolean gas valve state. The
 * parameters fall into device status integers, temperature values and controls, needle penetration
 * speeds and depths, an index limit and the valve flag. Each is returned as a new
 * ParameterAccessor bound to this instance and a parameter name. CreateUpdateObject converts the
 * base update object back to this type, and Metadata reads the class's attribute by reflection.
 */
using System;
using System.Windows;
using System.Reflection;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
    public class SPMEArrowCond : Telbezo.Palplus.PalPlusApi.MachineObjectData, IConditioningStation, IPenetratable, IMoveTarget, IObstacle, ITeachTarget, IDataPublisher, ICalibratableTemperatureControl, ITemperatureControl, IGasValve, IPalBusObject
    {
        public const string TypeName = "SPMEArrowCondDescription";
        #region context
        #region construction

        /// <summary>
        /// Internal, so only this assembly creates instances; the cast to IMachineObjectData fixes
        /// which base constructor overload runs.
        /// </summary>
        internal SPMEArrowCond(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base((Telbezo.Palplus.PalPlusApi.IMachineObjectData)dataObject)
        {
        }

        /// <summary>
        /// Hides the base method with new, so the typed conversion applies only when the call is
        /// made through an SPMEArrowCond reference.
        /// </summary>
        public new SPMEArrowCond CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<SPMEArrowCond>(base.CreateUpdateObject());
        }
        #endregion

        private static ModelObjectAttribute Metadata
        {
            get
                {
                // Index 0 is read unchecked; the ModelObject attribute on this class must remain,
                // or the getter throws IndexOutOfRangeException.
                object[] attributes = typeof(SPMEArrowCond).GetCustomAttributes(typeof(ModelObjectAttribute), false);
                return attributes[0] as ModelObjectAttribute;
                }
        }
        #endregion
        #region public
        
        /// <summary>
        /// The three device values are integer accessors, typed the same way as in
        /// FiberConditioningStation and HFFastWashStation.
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
        
        /// <summary>
        /// Numbered 1 and 2 as two separate names; this class does not relate them to the sensor
        /// offset and gain that follow.
        /// </summary>
        public ParameterAccessor<double> CalibrationTemperature1
        {
            get { return new ParameterAccessor<double>(this, "CalibrationTemperature1"); }
            }
        
        public ParameterAccessor<double> CalibrationTemperature2
        {
            get { return new ParameterAccessor<double>(this, "CalibrationTemperature2"); }
            }
        
        public ParameterAccessor<double> TemperatureSensorOffset
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
            }
        
        public ParameterAccessor<double> TemperatureSensorGain
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
            }
        
        /// <summary>
        /// A boolean accessor, while StandbyTemperature above it is a double under a separate name.
        /// </summary>
        public ParameterAccessor<bool> StandbyTempControl
        {
            get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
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
        /// A bool accessor like StandbyTempControl; together with the two calibration temperatures,
        /// it is what this class adds to FiberConditioningStation's parameter set.
        /// </summary>
        public ParameterAccessor<bool> GasValveOpened
        {
            get { return new ParameterAccessor<bool>(this, "GasValveOpened"); }
        }
        
        #endregion
    }
}
