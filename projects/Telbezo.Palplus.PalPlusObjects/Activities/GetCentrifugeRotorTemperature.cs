using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GetCentrifugeRotorTemperature.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GetCentrifugeRotorTemperature.GetCentrifugeRotorTemperature"]
    /// <summary>
    ///		This activity gets the temperature of the centrifuge rotor.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GetCentrifugeRotorTemperature")]
    public class GetCentrifugeRotorTemperature : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Typed view over an existing activity record, used inside this assembly to reinterpret
        /// generic activity data.
        /// </summary>
        internal GetCentrifugeRotorTemperature(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public GetCentrifugeRotorTemperature() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        /// <summary>
        /// Taken from the ModelObject attribute, so it stays "GetCentrifugeRotorTemperature" even
        /// if the class is renamed.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }	
		
        #endregion
	
        #region Static Methods
		
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on every access and throws if the attribute is missing, because
                // element zero of an empty array is read.
                return (typeof(GetCentrifugeRotorTemperature).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
        /// <summary>
		///		MachineObject Centrifuge
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                // A new accessor is created per get; it holds only this activity and the key, so
                // repeated reads see current stored values.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GetCentrifugeRotorTemperature.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
