namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>BRUNMRHeaterDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusObjects.ModelObject(
              global::Telbezo.Palplus.PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
  public class BRUNMRHeater :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IAgitator,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IMoveTarget,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IHomeable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachTarget,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IObstacle,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ICalibratableTemperatureControl,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IDataPublisher,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IVolatileObjectFactory
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "BRUNMRHeaterDescription";

    /// <summary>
    /// Built by the framework from stored data, like the other wrappers.
    /// </summary>
    internal BRUNMRHeater(global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
    : base(dataObject)
    {
    }

    /// <summary>
    /// Creates an 'Update' data object for the current type.
    /// </summary>
    /// <returns>The new 'Update' object.</returns>
    public new BRUNMRHeater CreateUpdateObject()
    {
      // Converts the untyped update copy back to this type.
      return base.CreateUpdateObject().ToModelObject<BRUNMRHeater>();
    }

    private static global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute Metadata
    {
      get
      {
        // Index 0 relies on the single ModelObject attribute on the class.
        return
          typeof(BRUNMRHeater).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute;
      }
    }

		///<summary>Write map ID to Distal</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> DeviceWriteMapId
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "DeviceWriteMapId");
			}
		}

		///<summary>Latest device error</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> DeviceError
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "DeviceError");
			}
		}

		///<summary>Unused parameter</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> DeviceState
		{
			get
			{
				// Kept so the parameter name still resolves, though its summary says it is unused.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "DeviceState");
			}
		}

		///<summary>Factor to reduce velocities and acceleration on rotation axis</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> DynRedFactor
		{
			get
			{
				// Scales velocity and acceleration of the rotation axis; a factor of 0.5 halves
				// both.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "DynRedFactor");
			}
		}

		///<summary>Defines if an axis is homed or not. This can be used to trigger home commands from this parameter.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<bool> IsHomed
		{
			get
			{
				// Writing this parameter can trigger a homing command, so setting it has side
				// effects beyond storing a flag.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<bool>(this, "IsHomed");
			}
		}

		///<summary>Defines the position of the linear axis. This is measured between 0 and the maximum position of the hardware.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> ActualPosition
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "ActualPosition");
			}
		}

		///<summary>Defines the ratio of transmission. It is being used to adjust the cumulative transmission of all gear reducers. Defaults to 1.0.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> GearTransmissionRatio
		{
			get
			{
				// Defaults to 1.0; a ratio of 2.0 would double the combined gear reduction.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "GearTransmissionRatio");
			}
		}

		///<summary>Conversion between physical units and the target length(mm) of this axis.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> LengthConversionFactor
		{
			get
			{
				// The three conversion factors map physical units to mm, mm/s and mm/s^2, so they
				// must change together if the unit changes.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "LengthConversionFactor");
			}
		}

		///<summary>Conversion between physical units and the target velocity(mm/s) of this axis.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> VelocityConversionFactor
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "VelocityConversionFactor");
			}
		}

		///<summary>Conversion between physical units and the target acceleration(mm/s^2) of this axis.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> AccelerationConversionFactor
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "AccelerationConversionFactor");
			}
		}

		///<summary>Maximum temperature of the temperature controlled device.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> MaxTemperature
		{
			get
			{
				// The setpoint and the standby temperature are expected to lie between
				// MinTemperature and MaxTemperature.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "MaxTemperature");
			}
		}

		///<summary>Minimum temperature of the temperature controlled device.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> MinTemperature
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "MinTemperature");
			}
		}

		///<summary>The Standby temperature of the device.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> StandbyTemperature
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "StandbyTemperature");
			}
		}

		///<summary>The controllers temperature setpoint.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> TemperatureSetpoint
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "TemperatureSetpoint");
			}
		}

		///<summary>The devices current temperature.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> ActualTemperature
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "ActualTemperature");
			}
		}

		///<summary>maximum Index</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> MaxIndex
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "MaxIndex");
			}
		}

		///<summary>Defines the first of two temperature values usable by technical recovery procedures. This has to be the lower temperature.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> CalibrationTemperature1
		{
			get
			{
				// Must stay lower than CalibrationTemperature2, because the two form an ordered
				// pair for the recovery procedure.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "CalibrationTemperature1");
			}
		}

		///<summary>Defines the second of two temperature values usable by technical recovery procedures. This has to be the greater temperature.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> CalibrationTemperature2
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "CalibrationTemperature2");
			}
		}

		///<summary>Defines the first of two calibration factors usable by technical recovery procedures. This has to be determined based on the calibration temperatures. Usable to compensate for sensor drift.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> TemperatureSensorOffset
		{
			get
			{
				// Offset and gain are derived from the two calibration temperatures, so changing
				// either temperature makes them stale.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "TemperatureSensorOffset");
			}
		}

		///<summary>Defines the second of two calibration factors usable by technical recovery procedures. This has to be determined based on the calibration temperatures. Usable to compensate for sensor drift.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> TemperatureSensorGain
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "TemperatureSensorGain");
			}
		}

		///<summary>Defines whether the controller is in standby</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<bool> StandbyTempControl
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<bool>(this, "StandbyTempControl");
			}
		}

		///<summary>Amount of different positions for the Rotation Axis</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> PositionCount
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "PositionCount");
			}
		}

		///<summary>Defines the Homing speed for a linear axis during the homing sequence</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> HomeSpd
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "HomeSpd");
			}
		}

		///<summary>Defines the Item Type for each View</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> ItemType
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "ItemType");
			}
		}
	}
}
