using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.SetContactState.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.SetContactState.SetContactState"]
    /// <summary>
    ///		Applies a contact state to a slide.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SetContactState")]
    public class SetContactState : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Gives a typed view over an existing activity record; parameters read here are the ones
        /// already stored in that record.
        /// </summary>
        internal SetContactState(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public SetContactState() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        /// <summary>
        /// Returns the name given in the ModelObject attribute, "SetContactState", independent of
        /// the C# class name.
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
                // Looks the attribute up on each access; removing it from the class makes index
                // zero throw instead of yielding null.
                return (typeof(SetContactState).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
		/// <summary>
		/// Each get builds a fresh accessor bound to this activity and the key "Target", so no
		/// state is cached in the property.
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
		
        /// <summary>
		///		New contact state, true = layer in contact or false = layer not in contact.
		/// </summary>
		public ParameterAccessor<bool> State
        {
            get
            {
                return new ParameterAccessor<bool>(this, "State");
            }
        }
		
        /// <summary>
		///		Specifies the x offset and -y offset in mm from the position of the selected stack.
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.Mathematics.Vector> Offset
        {
            // The key string must match the stored parameter name exactly; changing "Offset" here
            // disconnects the property from saved data.
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.Mathematics.Vector>(this, "Offset");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.SetContactState.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
