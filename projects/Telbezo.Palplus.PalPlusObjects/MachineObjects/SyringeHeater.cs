namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;

	using Telbezo.Palplus.PalPlusApi;
	
	/// <summary>Represents a SyringeHeater machine object.</summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class SyringeHeater : MachineObjectData, ICalibratableTemperatureControl
	{
		#region Construction and update objects

		/// <summary> TypeName </summary>
		public const string TypeName = "SyringeHeaterDescription";
		
		/// <summary> Constructor </summary>
		/// <param name="dataObject">Dataobject that should be converted to ModelObject.</param>
		internal SyringeHeater(MachineObjectData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Creates an update object from this instance.
		/// </summary>
		/// <returns>Update object from this instance.</returns>
		public new SyringeHeater CreateUpdateObject()
		{
			// This method hides the base one with "new". The converted result is a SyringeHeater
			// only when called through this type.
			return PalPlusObjectsExtensions.ToModelObject<SyringeHeater>(base.CreateUpdateObject());
		}

		/// <summary>Metadata</summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
			    // The inherit flag is false, so only the attribute declared on SyringeHeater
			    // counts.
			    var attributes = typeof(SyringeHeater).GetCustomAttributes(typeof(ModelObjectAttribute), false);
				// Index 0 requires the ModelObject attribute on this class, or this throws an
				// index error.
				return attributes[0] as ModelObjectAttribute;
			}
		}

		#endregion
		
		/// <summary> MaxTemperature </summary>
		public ParameterAccessor<double> MaxTemperature
		{
			get
			{
				// Each read makes a new accessor keyed by this name. MinTemperature and
				// MaxTemperature are independent, and nothing here enforces min at or below max.
				return new ParameterAccessor<double>(this, "MaxTemperature");
			}
		}
		
		/// <summary> MinTemperature </summary>
		public ParameterAccessor<double> MinTemperature
		{
			get
			{
				return new ParameterAccessor<double>(this, "MinTemperature");
			}
		}
		
		/// <summary> StandbyTemperature </summary>
		public ParameterAccessor<double> StandbyTemperature
		{
			get
			{
				return new ParameterAccessor<double>(this, "StandbyTemperature");
			}
		}
		
		/// <summary> ActualTemperature </summary>
		public ParameterAccessor<double> ActualTemperature
		{
			get
			{
				// The actual temperature and the setpoint are separate parameters, so setting one
				// does not change the other here.
				return new ParameterAccessor<double>(this, "ActualTemperature");
			}
		}
		
		/// <summary> TemperatureSetpoint </summary>
		public ParameterAccessor<double> TemperatureSetpoint
		{
			get
			{
				return new ParameterAccessor<double>(this, "TemperatureSetpoint");
			}
		}
		
		/// <summary> TemperatureSensorOffset </summary>
		public ParameterAccessor<double> TemperatureSensorOffset
		{
			get
			{
				// Sensor offset and gain are stored as plain doubles. No correction is applied to
				// ActualTemperature in this class.
				return new ParameterAccessor<double>(this, "TemperatureSensorOffset");
			}
		}
		
		/// <summary> TemperatureSensorGain </summary>
		public ParameterAccessor<double> TemperatureSensorGain
		{
			get
			{
				return new ParameterAccessor<double>(this, "TemperatureSensorGain");
			}
		}
		
		/// <summary> StandbyTempControl </summary>
		public ParameterAccessor<bool> StandbyTempControl
		{
			get
			{
				// This flag and StandbyTemperature are separate parameters, with no coupling
				// between them here.
				return new ParameterAccessor<bool>(this, "StandbyTempControl");
			}
		}
		
		/// <summary> CalibrationTemperature1 </summary>
		public ParameterAccessor<double> CalibrationTemperature1
		{
			get
			{
				// The two calibration temperatures are stored separately, and their order is not
				// checked here.
				return new ParameterAccessor<double>(this, "CalibrationTemperature1");
			}
		}
		
		/// <summary> CalibrationTemperature2 </summary>
		public ParameterAccessor<double> CalibrationTemperature2
		{
			get
			{
				return new ParameterAccessor<double>(this, "CalibrationTemperature2");
			}
		}
	}
}
