/*
 * Declares the activity registered as GetSampleAndCleanInjector, a typed view over ActivityData
 * with many parameters. They fall into groups by name: the sample target and index with
 * penetration and bottom-sense settings, a set prefixed Aspirate, an injector target, and two wash
 * sets each made of a pump reference, a pump index and a time, numbered 1 and 2. Every property
 * get builds a new ParameterAccessor from this instance and a key string equal to the property
 * name; the class stores no values. TypeName is read by reflection from the ModelObject attribute
 * through Metadata.
 */
using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GetSampleAndCleanInjector.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GetSampleAndCleanInjector.GetSampleAndCleanInjector"]
    [ModelObject(ModelObjectType.Activity, "GetSampleAndCleanInjector")]
    public class GetSampleAndCleanInjector : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Passes an existing ActivityData to the base; internal, so only this assembly can create
        /// this view of a general activity.
        /// </summary>
        internal GetSampleAndCleanInjector(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public GetSampleAndCleanInjector() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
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
                // The attribute queried is declared on the class, so element 0 exists and the
                // as-cast succeeds; the lookup is redone on every call.
                return (typeof(GetSampleAndCleanInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
		/// <summary>
		/// Unlike the utility activities in this assembly, every key in this class matches its
		/// property name exactly, including case.
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> SampleTarget
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "SampleTarget");
            }
        }
		
		/// <summary>
		/// SampleIndex is an int paired with SampleTarget; nothing here relates the two or checks
		/// the index.
		/// </summary>
		public ParameterAccessor<int> SampleIndex
        {
            get
            {
                return new ParameterAccessor<int>(this, "SampleIndex");
            }
        }
		
		/// <summary>
		/// The three bool parameters, UseTouchDown, LeaveSample and UseBottomSense, are separate
		/// keys; this class does not tie any of them to the numeric parameters near them.
		/// </summary>
		public ParameterAccessor<bool> UseTouchDown
        {
            get
            {
                return new ParameterAccessor<bool>(this, "UseTouchDown");
            }
        }
		
		public ParameterAccessor<bool> LeaveSample
        {
            get
            {
                return new ParameterAccessor<bool>(this, "LeaveSample");
            }
        }
		
		/// <summary>
		/// Depth and speed are doubles with no unit or range stated or checked here.
		/// </summary>
		public ParameterAccessor<double> PenetrationDepth
        {
            get
            {
                return new ParameterAccessor<double>(this, "PenetrationDepth");
            }
        }
		
		public ParameterAccessor<double> PenetrationSpeed
        {
            get
            {
                return new ParameterAccessor<double>(this, "PenetrationSpeed");
            }
        }
		
		public ParameterAccessor<bool> UseBottomSense
        {
            get
            {
                return new ParameterAccessor<bool>(this, "UseBottomSense");
            }
        }
		
		/// <summary>
		/// Stored under its own key whatever UseBottomSense holds; this class does not make one
		/// depend on the other.
		/// </summary>
		public ParameterAccessor<double> HeightFromBottom
        {
            get
            {
                return new ParameterAccessor<double>(this, "HeightFromBottom");
            }
        }
		
		/// <summary>
		/// The five Aspirate parameters are independent doubles; nothing here relates the volume to
		/// the air gap volumes, flow rate, overfill rate or delay.
		/// </summary>
		public ParameterAccessor<double> AspirateVolume
        {
            get
            {
                return new ParameterAccessor<double>(this, "AspirateVolume");
            }
        }
		
		public ParameterAccessor<double> AspirateRearAirGapVolume
        {
            get
            {
                return new ParameterAccessor<double>(this, "AspirateRearAirGapVolume");
            }
        }
		
		public ParameterAccessor<double> AspirateFrontAirGapVolume
        {
            get
            {
                return new ParameterAccessor<double>(this, "AspirateFrontAirGapVolume");
            }
        }
		
		public ParameterAccessor<double> AspirateFlowRate
        {
            get
            {
                return new ParameterAccessor<double>(this, "AspirateFlowRate");
            }
        }
		
		public ParameterAccessor<double> AspirateOverfillRate
        {
            get
            {
                return new ParameterAccessor<double>(this, "AspirateOverfillRate");
            }
        }
		
		public ParameterAccessor<double> AspiratePullupDelay
        {
            get
            {
                return new ParameterAccessor<double>(this, "AspiratePullupDelay");
            }
        }
		
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> InjectorTarget
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "InjectorTarget");
            }
        }
		
		/// <summary>
		/// The first wash set is WashPump1, WashPumpIndex1 and WashTime1; each is a separate key,
		/// so setting one does not set the others.
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> WashPump1
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "WashPump1");
            }
        }
		
		public ParameterAccessor<int> WashPumpIndex1
        {
            get
            {
                return new ParameterAccessor<int>(this, "WashPumpIndex1");
            }
        }
		
		public ParameterAccessor<double> WashTime1
        {
            get
            {
                return new ParameterAccessor<double>(this, "WashTime1");
            }
        }
		
		/// <summary>
		/// The second wash set repeats the first with suffix 2; its keys differ only in that digit,
		/// so a mistyped digit would reach the other set.
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> WashPump2
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "WashPump2");
            }
        }
		
		public ParameterAccessor<int> WashPumpIndex2
        {
            get
            {
                return new ParameterAccessor<int>(this, "WashPumpIndex2");
            }
        }
		
		public ParameterAccessor<double> WashTime2
        {
            get
            {
                return new ParameterAccessor<double>(this, "WashTime2");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GetSampleAndCleanInjector.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
