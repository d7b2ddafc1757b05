/*
 * Declares activity classes that give typed, named access to the string-keyed parameter store held
 * by the Activity base class. Each class carries a DriverModelObject attribute naming its activity
 * type, forwards its three constructors to the base, and exposes the same name through TypeName.
 * Each parameter is a property whose getter calls TryGetValue and returns null when that call
 * reports false, and whose setter writes through the base indexer under the same key. A matching
 * _Definition property looks that key up in this.Definition. Choice-type parameters are stored as
 * int? and wrapped by an _Enum property that converts through Enum.Parse.
 */
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    using System;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.Integration.Driver;
    
    /// <summary>
    /// Registers the class as an Activity model object under this name; the literal must stay equal
    /// to the one returned by TypeName below.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PenetrateWithBottomSense")]
    public class PenetrateWithBottomSense : Activity
    {
        /// <summary>
        /// Binds the activity to a direct execution session; the base constructor does all the work
        /// and this class adds no fields of its own.
        /// </summary>
        public PenetrateWithBottomSense(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Wraps an existing ActivityData object; being internal, only code in this assembly can
        /// build an activity straight from its data object.
        /// </summary>
        internal PenetrateWithBottomSense(ActivityData dataObject) : base(dataObject)
        {
        }
        
        /// <summary>
        /// Parameterless form, leaving all setup to the base class's default constructor.
        /// </summary>
        public PenetrateWithBottomSense()
        {
        }
        
        /// <summary>
        /// Returns the same literal as the attribute, so callers can name the activity type without
        /// reflection.
        /// </summary>
        public static string TypeName { get { return "PenetrateWithBottomSense"; } }

        /// <summary>
        /// Reads the class's own DriverModelObject attribute by reflection on every access; inherit
        /// is false, so only the attribute on this exact class is found, and [0] relies on that
        /// attribute being present.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(PenetrateWithBottomSense).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// Getter yields null when TryGetValue reports false; setter stores the reference under the
        /// "Target" key, which is also the key the definition lookup below uses.
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("Target", out value) ? value : null;
            }
            set
            {
                this["Target"] = value;
            }
        }

        /// <summary>
        /// Looks up the parameter definition by the same key string as the value property, so a key
        /// change must be made in both places.
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get { return this.Definition.GetParameterDefinition("Target"); }
        }

        /// <summary>
        /// Nullable so an unset index reads as null rather than 0; for example, if
        /// TryGetValue&lt;int&gt; reports false the getter returns new int?(), which has HasValue
        /// false.
        /// </summary>
        public int? Index
        {
            get
            {
                int value;
                return this.TryGetValue<int>("Index", out value) ? value : new int?();
            }
            set
            {
                this["Index"] = value;
            }
        }

        public IParameterDefinition Index_Definition
        {
            get { return this.Definition.GetParameterDefinition("Index"); }
        }

        /// <summary>
        /// Quantity is a reference type here, so the getter returns null when the key is absent
        /// instead of a default quantity.
        /// </summary>
        public Quantity HeightFromBottom
        {
            get
            {
                Quantity value;
                return this.TryGetValue<Quantity>("HeightFromBottom", out value) ? value : null;
            }
            set
            {
                this["HeightFromBottom"] = value;
            }
        }

        public IParameterDefinition HeightFromBottom_Definition
        {
            get { return this.Definition.GetParameterDefinition("HeightFromBottom"); }
        }

        /// <summary>
        /// Same pattern as HeightFromBottom: the value is read and written under the "Speed" key
        /// and is null when TryGetValue reports false.
        /// </summary>
        public Quantity Speed
        {
            get
            {
                Quantity value;
                return this.TryGetValue<Quantity>("Speed", out value) ? value : null;
            }
            set
            {
                this["Speed"] = value;
            }
        }

        public IParameterDefinition Speed_Definition
        {
            get { return this.Definition.GetParameterDefinition("Speed"); }
        }

        /// <summary>
        /// Stored under "SearchDistance"; callers must check for null before using the value, since
        /// the getter never supplies a default.
        /// </summary>
        public Quantity SearchDistance
        {
            get
            {
                Quantity value;
                return this.TryGetValue<Quantity>("SearchDistance", out value) ? value : null;
            }
            set
            {
                this["SearchDistance"] = value;
            }
        }

        public IParameterDefinition SearchDistance_Definition
        {
            get { return this.Definition.GetParameterDefinition("SearchDistance"); }
        }
    }
    
    /// <summary>
    /// Same parameters and the same PositionOptions values as MoveInjectorValve; the two classes
    /// differ in the registered activity name.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "MoveTwoPositionNPortValve")]
    public class MoveTwoPositionNPortValve : Activity
    {
        public MoveTwoPositionNPortValve(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }
        
        internal MoveTwoPositionNPortValve(ActivityData dataObject) : base(dataObject)
        {
        }
        
        public MoveTwoPositionNPortValve()
        {
        }
        
        public static string TypeName { get { return "MoveTwoPositionNPortValve"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(MoveTwoPositionNPortValve).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// Numbering starts at 1, so 0 is not a named member; the value stored under "Position" is
        /// the integer, not the member name.
        /// </summary>
        public enum PositionOptions
        {
            ActiveLoad = 1,

            StandbyInject = 2,
        }

        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("Target", out value) ? value : null;
            }
            set
            {
                this["Target"] = value;
            }
        }

        public IParameterDefinition Target_Definition
        {
            get { return this.Definition.GetParameterDefinition("Target"); }
        }

        /// <summary>
        /// Getter turns the stored int into its string and parses it; for example Position 2 gives
        /// "2", which parses to StandbyInject. A numeric string outside the enum, such as "5",
        /// still parses and yields an unnamed value, and an unset Position gives an empty string,
        /// for which Enum.Parse throws ArgumentException.
        /// </summary>
        public PositionOptions Position_Enum
        {
            get
            {
                return (PositionOptions)Enum.Parse(typeof(PositionOptions), this.Position.ToString());
            }

            // Casts the member to its integer, so StandbyInject stores 2 under "Position" through
            // the Position setter.
            set
            {
                this.Position = (int)value;
            }
        }

        /// <summary>
        /// Raw integer form of the choice; the _Enum property above is a view over this value and
        /// holds no state of its own.
        /// </summary>
        public int? Position
        {
            get
            {
                int value;
                return this.TryGetValue<int>("Position", out value) ? value : new int?();
            }
            set
            {
                this["Position"] = value;
            }
        }

        public IParameterDefinition Position_Definition
        {
            get { return this.Definition.GetParameterDefinition("Position"); }
        }

        /// <summary>
        /// First of two signal references, stored under "InjectedSignal1"; null when TryGetValue
        /// reports false.
        /// </summary>
        public IModuleReference InjectedSignal1
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("InjectedSignal1", out value) ? value : null;
            }
            set
            {
                this["InjectedSignal1"] = value;
            }
        }

        public IParameterDefinition InjectedSignal1_Definition
        {
            get { return this.Definition.GetParameterDefinition("InjectedSignal1"); }
        }

        /// <summary>
        /// Second signal reference, kept under its own key so the two can be set independently.
        /// </summary>
        public IModuleReference InjectedSignal2
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("InjectedSignal2", out value) ? value : null;
            }
            set
            {
                this["InjectedSignal2"] = value;
            }
        }

        public IParameterDefinition InjectedSignal2_Definition
        {
            get { return this.Definition.GetParameterDefinition("InjectedSignal2"); }
        }
    }
    
    /// <summary>
    /// Identical in shape to MoveTwoPositionNPortValve; only the registered name and TypeName
    /// differ.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "MoveInjectorValve")]
    public class MoveInjectorValve : Activity
    {
        public MoveInjectorValve(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }
        
        internal MoveInjectorValve(ActivityData dataObject) : base(dataObject)
        {
        }
        
        public MoveInjectorValve()
        {
        }
        
        public static string TypeName { get { return "MoveInjectorValve"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(MoveInjectorValve).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// ActiveLoad is 1 and StandbyInject is 2; these integers are what the Position parameter
        /// holds.
        /// </summary>
        public enum PositionOptions
        {
            ActiveLoad = 1,

            StandbyInject = 2,
        }

        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("Target", out value) ? value : null;
            }
            set
            {
                this["Target"] = value;
            }
        }

        public IParameterDefinition Target_Definition
        {
            get { return this.Definition.GetParameterDefinition("Target"); }
        }

        /// <summary>
        /// Example: Position 1 becomes "1" and parses to ActiveLoad; when Position is null the
        /// empty string makes Enum.Parse throw.
        /// </summary>
        public PositionOptions Position_Enum
        {
            get
            {
                return (PositionOptions)Enum.Parse(typeof(PositionOptions), this.Position.ToString());
            }

            set
            {
                this.Position = (int)value;
            }
        }

        /// <summary>
        /// Returns null when unset, which is the case the Position_Enum getter cannot handle, so
        /// test HasValue before reading the enum form.
        /// </summary>
        public int? Position
        {
            get
            {
                int value;
                return this.TryGetValue<int>("Position", out value) ? value : new int?();
            }
            set
            {
                this["Position"] = value;
            }
        }

        public IParameterDefinition Position_Definition
        {
            get { return this.Definition.GetParameterDefinition("Position"); }
        }

        /// <summary>
        /// Stored under "InjectedSignal1", the same key name the other valve class uses.
        /// </summary>
        public IModuleReference InjectedSignal1
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("InjectedSignal1", out value) ? value : null;
            }
            set
            {
                this["InjectedSignal1"] = value;
            }
        }

        public IParameterDefinition InjectedSignal1_Definition
        {
            get { return this.Definition.GetParameterDefinition("InjectedSignal1"); }
        }

        /// <summary>
        /// Read back as null when TryGetValue reports false; setting null passes null to the
        /// indexer.
        /// </summary>
        public IModuleReference InjectedSignal2
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("InjectedSignal2", out value) ? value : null;
            }
            set
            {
                this["InjectedSignal2"] = value;
            }
        }

        public IParameterDefinition InjectedSignal2_Definition
        {
            get { return this.Definition.GetParameterDefinition("InjectedSignal2"); }
        }
    }
    
    /// <summary>
    /// Carries two parameters: the station reference and a nullable flag.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PickNeedleGuideAdapter")]
    public class PickNeedleGuideAdapter : Activity
    {
        public PickNeedleGuideAdapter(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }
        
        internal PickNeedleGuideAdapter(ActivityData dataObject) : base(dataObject)
        {
        }
        
        public PickNeedleGuideAdapter()
        {
        }
        
        public static string TypeName { get { return "PickNeedleGuideAdapter"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(PickNeedleGuideAdapter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// Reference stored under "AdapterStation"; the getter gives null when TryGetValue reports
        /// false.
        /// </summary>
        public IModuleReference AdapterStation
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("AdapterStation", out value) ? value : null;
            }
            set
            {
                this["AdapterStation"] = value;
            }
        }

        public IParameterDefinition AdapterStation_Definition
        {
            get { return this.Definition.GetParameterDefinition("AdapterStation"); }
        }

        /// <summary>
        /// Nullable bool keeps three states: true, false and unset (null), so an unset flag is not
        /// read as false.
        /// </summary>
        public bool? CheckAdapterMounted
        {
            get
            {
                bool value;
                return this.TryGetValue<bool>("CheckAdapterMounted", out value) ? value : new bool?();
            }
            set
            {
                this["CheckAdapterMounted"] = value;
            }
        }

        public IParameterDefinition CheckAdapterMounted_Definition
        {
            get { return this.Definition.GetParameterDefinition("CheckAdapterMounted"); }
        }
    }
    
    /// <summary>
    /// Has no parameters of its own; it carries only its registered name, constructors and
    /// metadata.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GripperRelease")]
    public class GripperRelease : Activity
    {
        public GripperRelease(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }
        
        internal GripperRelease(ActivityData dataObject) : base(dataObject)
        {
        }
        
        public GripperRelease()
        {
        }
        
        public static string TypeName { get { return "GripperRelease"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(GripperRelease).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
    }
    
    /// <summary>
    /// Takes a target reference and an optional index, the same two parameters
    /// PenetrateWithBottomSense starts with.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GetPwmOutputActualCurrent")]
    public class GetPwmOutputActualCurrent : Activity
    {
        public GetPwmOutputActualCurrent(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }
        
        internal GetPwmOutputActualCurrent(ActivityData dataObject) : base(dataObject)
        {
        }
        
        public GetPwmOutputActualCurrent()
        {
        }
        
        public static string TypeName { get { return "GetPwmOutputActualCurrent"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(GetPwmOutputActualCurrent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("Target", out value) ? value : null;
            }
            set
            {
                this["Target"] = value;
            }
        }

        public IParameterDefinition Target_Definition
        {
            get { return this.Definition.GetParameterDefinition("Target"); }
        }

        /// <summary>
        /// Unset reads as null, so an index of 0 and no index stay distinct.
        /// </summary>
        public int? Index
        {
            get
            {
                int value;
                return this.TryGetValue<int>("Index", out value) ? value : new int?();
            }
            set
            {
                this["Index"] = value;
            }
        }

        public IParameterDefinition Index_Definition
        {
            get { return this.Definition.GetParameterDefinition("Index"); }
        }
    }
    
    /// <summary>
    /// Single choice parameter, Position, with a target reference.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "OperateCentrifugeCover")]
    public class OperateCentrifugeCover : Activity
    {
        public OperateCentrifugeCover(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }
        
        internal OperateCentrifugeCover(ActivityData dataObject) : base(dataObject)
        {
        }
        
        public OperateCentrifugeCover()
        {
        }
        
        public static string TypeName { get { return "OperateCentrifugeCover"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(OperateCentrifugeCover).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// Here numbering starts at 0, so Closed is the integer 0; an unset Position is still null,
        /// not Closed.
        /// </summary>
        public enum PositionOptions
        {
            Closed = 0,

            Open = 1,
        }

        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("Target", out value) ? value : null;
            }
            set
            {
                this["Target"] = value;
            }
        }

        public IParameterDefinition Target_Definition
        {
            get { return this.Definition.GetParameterDefinition("Target"); }
        }

        /// <summary>
        /// Example: Position 1 gives "1", parsed to Open; Position 0 gives Closed; a null Position
        /// makes Enum.Parse throw ArgumentException instead of falling back to Closed.
        /// </summary>
        public PositionOptions Position_Enum
        {
            get
            {
                return (PositionOptions)Enum.Parse(typeof(PositionOptions), this.Position.ToString());
            }

            // Open stores 1 and Closed stores 0 under "Position".
            set
            {
                this.Position = (int)value;
            }
        }

        /// <summary>
        /// Raw value backing Position_Enum; null when TryGetValue reports false.
        /// </summary>
        public int? Position
        {
            get
            {
                int value;
                return this.TryGetValue<int>("Position", out value) ? value : new int?();
            }
            set
            {
                this["Position"] = value;
            }
        }

        public IParameterDefinition Position_Definition
        {
            get { return this.Definition.GetParameterDefinition("Position"); }
        }
    }
    
    /// <summary>
    /// One parameter, the tool adapter reference.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PickToolAdapter")]
    public class PickToolAdapter : Activity
    {
        public PickToolAdapter(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }
        
        internal PickToolAdapter(ActivityData dataObject) : base(dataObject)
        {
        }
        
        public PickToolAdapter()
        {
        }
        
        public static string TypeName { get { return "PickToolAdapter"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(PickToolAdapter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// Stored under "ToolAdapter"; null when TryGetValue reports false.
        /// </summary>
        public IModuleReference ToolAdapter
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("ToolAdapter", out value) ? value : null;
            }
            set
            {
                this["ToolAdapter"] = value;
            }
        }

        public IParameterDefinition ToolAdapter_Definition
        {
            get { return this.Definition.GetParameterDefinition("ToolAdapter"); }
        }
    }
    
    /// <summary>
    /// Combines a target, two integer settings and a comparison choice stored as an integer.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "StopBubbleDetector")]
    public class StopBubbleDetector : Activity
    {
        public StopBubbleDetector(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }
        
        internal StopBubbleDetector(ActivityData dataObject) : base(dataObject)
        {
        }
        
        public StopBubbleDetector()
        {
        }
        
        public static string TypeName { get { return "StopBubbleDetector"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(StopBubbleDetector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// Six comparison choices numbered 0 to 5 in order EQ, NEQ, GT, LT, GEQ, LEQ; the
        /// CompareOption parameter holds these integers.
        /// </summary>
        public enum CompareOptionOptions
        {
            EQ = 0,

            NEQ = 1,

            GT = 2,

            LT = 3,

            GEQ = 4,

            LEQ = 5,
        }

        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("Target", out value) ? value : null;
            }
            set
            {
                this["Target"] = value;
            }
        }

        public IParameterDefinition Target_Definition
        {
            get { return this.Definition.GetParameterDefinition("Target"); }
        }

        /// <summary>
        /// The key string is spelled exactly as the property name; both value and definition
        /// lookups use that spelling, so it must match the stored parameter name.
        /// </summary>
        public int? NumberOfExcpectedLevelChanges
        {
            get
            {
                int value;
                return this.TryGetValue<int>("NumberOfExcpectedLevelChanges", out value) ? value : new int?();
            }
            set
            {
                this["NumberOfExcpectedLevelChanges"] = value;
            }
        }

        public IParameterDefinition NumberOfExcpectedLevelChanges_Definition
        {
            get { return this.Definition.GetParameterDefinition("NumberOfExcpectedLevelChanges"); }
        }

        /// <summary>
        /// Plain nullable integer under "BubbleFilter"; no range is checked here, any int is stored
        /// as given.
        /// </summary>
        public int? BubbleFilter
        {
            get
            {
                int value;
                return this.TryGetValue<int>("BubbleFilter", out value) ? value : new int?();
            }
            set
            {
                this["BubbleFilter"] = value;
            }
        }

        public IParameterDefinition BubbleFilter_Definition
        {
            get { return this.Definition.GetParameterDefinition("BubbleFilter"); }
        }

        /// <summary>
        /// Example: CompareOption 4 becomes "4", which parses to GEQ; setting LT stores 3. As with
        /// the other enum views, an unset CompareOption makes the getter throw.
        /// </summary>
        public CompareOptionOptions CompareOption_Enum
        {
            get
            {
                return (CompareOptionOptions)Enum.Parse(typeof(CompareOptionOptions), this.CompareOption.ToString());
            }

            set
            {
                this.CompareOption = (int)value;
            }
        }

        /// <summary>
        /// Raw integer form of the comparison; values outside 0 to 5 are accepted by this setter
        /// and read back by the enum view as unnamed values.
        /// </summary>
        public int? CompareOption
        {
            get
            {
                int value;
                return this.TryGetValue<int>("CompareOption", out value) ? value : new int?();
            }
            set
            {
                this["CompareOption"] = value;
            }
        }

        public IParameterDefinition CompareOption_Definition
        {
            get { return this.Definition.GetParameterDefinition("CompareOption"); }
        }
    }
    
    /// <summary>
    /// Has five parameters: target, index, a validation flag and two force quantities.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PickUpTip")]
    public class PickUpTip : Activity
    {
        public PickUpTip(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }
        
        internal PickUpTip(ActivityData dataObject) : base(dataObject)
        {
        }
        
        public PickUpTip()
        {
        }
        
        public static string TypeName { get { return "PickUpTip"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(PickUpTip).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("Target", out value) ? value : null;
            }
            set
            {
                this["Target"] = value;
            }
        }

        public IParameterDefinition Target_Definition
        {
            get { return this.Definition.GetParameterDefinition("Target"); }
        }

        public int? Index
        {
            get
            {
                int value;
                return this.TryGetValue<int>("Index", out value) ? value : new int?();
            }
            set
            {
                this["Index"] = value;
            }
        }

        public IParameterDefinition Index_Definition
        {
            get { return this.Definition.GetParameterDefinition("Index"); }
        }

        /// <summary>
        /// Nullable so that unset stays distinct from false.
        /// </summary>
        public bool? Validate
        {
            get
            {
                bool value;
                return this.TryGetValue<bool>("Validate", out value) ? value : new bool?();
            }
            set
            {
                this["Validate"] = value;
            }
        }

        public IParameterDefinition Validate_Definition
        {
            get { return this.Definition.GetParameterDefinition("Validate"); }
        }

        /// <summary>
        /// Quantity read under "PickUpForce"; null when TryGetValue reports false.
        /// </summary>
        public Quantity PickUpForce
        {
            get
            {
                Quantity value;
                return this.TryGetValue<Quantity>("PickUpForce", out value) ? value : null;
            }
            set
            {
                this["PickUpForce"] = value;
            }
        }

        public IParameterDefinition PickUpForce_Definition
        {
            get { return this.Definition.GetParameterDefinition("PickUpForce"); }
        }

        /// <summary>
        /// Kept separate from PickUpForce under its own key, so each force can be set alone.
        /// </summary>
        public Quantity ValidationForce
        {
            get
            {
                Quantity value;
                return this.TryGetValue<Quantity>("ValidationForce", out value) ? value : null;
            }
            set
            {
                this["ValidationForce"] = value;
            }
        }

        public IParameterDefinition ValidationForce_Definition
        {
            get { return this.Definition.GetParameterDefinition("ValidationForce"); }
        }
    }
    
    /// <summary>
    /// Holds a target reference and a Sequence choice with an enum view.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GLSOperateLinexCDCS")]
    public class GLSOperateLinexCDCS : Activity
    {
        public GLSOperateLinexCDCS(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }
        
        internal GLSOperateLinexCDCS(ActivityData dataObject) : base(dataObject)
        {
        }
        
        public GLSOperateLinexCDCS()
        {
        }
        
        public static string TypeName { get { return "GLSOperateLinexCDCS"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(GLSOperateLinexCDCS).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// Decap is 0 and Cap is 1; Sequence stores these integers.
        /// </summary>
        public enum SequenceOptions
        {
            Decap = 0,

            Cap = 1,
        }

        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue<IModuleReference>("Target", out value) ? value : null;
            }
            set
            {
                this["Target"] = value;
            }
        }

        public IParameterDefinition Target_Definition
        {
            get { return this.Definition.GetParameterDefinition("Target"); }
        }

        /// <summary>
        /// Example: Sequence 1 becomes "1" and parses to Cap; Sequence 0 gives Decap; a null
        /// Sequence makes Enum.Parse throw rather than giving Decap.
        /// </summary>
        public SequenceOptions Sequence_Enum
        {
            get
            {
                return (SequenceOptions)Enum.Parse(typeof(SequenceOptions), this.Sequence.ToString());
            }

            set
            {
                this.Sequence = (int)value;
            }
        }

        /// <summary>
        /// Null when TryGetValue reports false, which differs from 0, the Decap value.
        /// </summary>
        public int? Sequence
        {
            get
            {
                int value;
                return this.TryGetValue<int>("Sequence", out value) ? value : new int?();
            }
            set
            {
                this["Sequence"] = value;
            }
        }

        public IParameterDefinition Sequence_Definition
        {
            get { return this.Definition.GetParameterDefinition("Sequence"); }
        }
    }
}
