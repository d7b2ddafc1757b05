using Telbezo.Palplus.PalPlusApi;
using System;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.SetIOExtVoltageOutput.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.SetIOExtVoltageOutput.SetIOExtVoltageOutput"]
    /// <summary>
    ///		Sets an analog voltage output.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SetIOExtVoltageOutput")]
    public class SetIOExtVoltageOutput : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Typed view over an existing activity record for setting one analog output.
        /// </summary>
        internal SetIOExtVoltageOutput(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public SetIOExtVoltageOutput() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        public static string TypeName
        {
            get
            {
                // Name is "SetIOExtVoltageOutput" from the ModelObject attribute, not from the
                // class name.
                return Metadata.Name;
            }
        }	
		
        #endregion
	
        #region Static Methods
		
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection on each call; element zero throws if the attribute is missing.
                return (typeof(SetIOExtVoltageOutput).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
        /// <summary>
		///		Specifies the instance of the extended I/O whose analog voltage output is to be set.
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
		
        /// <summary>
		///		voltage output channel whose voltage is to be set
		/// </summary>
		public ParameterAccessor<int> Index
        {
            get
            {
                // Channel index is a plain int; this class does not check it against the channels
                // present.
                return new ParameterAccessor<int>(this, "Index");
            }
        }
		
        /// <summary>
		///		Specifies the voltage to be set to the voltage output in Volts. Valid range is [0;24] V.
		/// </summary>
		public ParameterAccessor<double> Voltage
        {
            get
            {
                // The summary gives a range of 0 to 24 V, but the double is stored as given; for
                // example 30 is not rejected in this class.
                return new ParameterAccessor<double>(this, "Voltage");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.SetIOExtVoltageOutput.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
