using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GSTOperatemVAPLocking.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GSTOperatemVAPLocking.GSTOperatemVAPLocking"]
    [ModelObject(ModelObjectType.Activity, "GSTOperatemVAPLocking")]
    public class GSTOperatemVAPLocking : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Typed view over an existing activity record, only constructible inside this assembly.
        /// </summary>
        internal GSTOperatemVAPLocking(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public GSTOperatemVAPLocking() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        public static string TypeName
        {
            get
            {
                // Comes from the ModelObject attribute, "GSTOperatemVAPLocking", independent of
                // the class identifier.
                return Metadata.Name;
            }
        }	
		
        #endregion
	
        #region Static Methods
		
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection on each call; element zero throws if the attribute is gone.
                return (typeof(GSTOperatemVAPLocking).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
        /// <summary>
		///		MachineObject WS (e.g. WS:10 or WS:20)
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
		
        /// <summary>
		///		lock position target. (1 or 2)
		/// </summary>
		public ParameterAccessor<int> Position
        {
            get
            {
                // The summary names 1 or 2, but the int is stored as given and no value is
                // rejected in this class.
                return new ParameterAccessor<int>(this, "Position");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GSTOperatemVAPLocking.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
