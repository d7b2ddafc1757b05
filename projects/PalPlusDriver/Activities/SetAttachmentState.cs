/*
 * Declares the SetAttachmentState activity, a typed wrapper over a string-keyed parameter store
 * held by the Activity base class. Each parameter (Target, State, Mode, Offset) has a property
 * that reads through TryGetValue and writes through the indexer under the same key. Each parameter
 * also has a _Definition property that looks that key up in the activity's definition. Mode is
 * stored as an int, and Mode_Enum converts it to and from ModeOptions.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "SetAttachmentState")]
    public class SetAttachmentState : Activity
    {


        public SetAttachmentState(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }



        /// <summary>
        /// Builds the activity from an existing PalPlusApi data object instead of a session;
        /// because it is internal, only this assembly can call it.
        /// </summary>
        internal SetAttachmentState(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }
        
        public SetAttachmentState()
        {
        }

        public static string TypeName
        {
            get
            {
                return "SetAttachmentState";
            }
        }
        
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return ((DriverModelObjectAttribute)(typeof(SetAttachmentState).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
         

        public Telbezo.Palplus.Integration.Driver.IModuleReference Target
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference returnValue;
                // When TryGetValue reports no value under "Target", the getter returns null.
                if (this.TryGetValue("Target", out returnValue))
                {
                    return returnValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["Target"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Target_Definition
        {
            get
            {
                // Casts Definition to IParameterDefinitionContainer and asks it for the entry
                // named "Target"; this key string must match the one the Target property reads and
                // writes.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Target");
            }
        }
        
        /// <summary>
        /// Nullable, so null can mean that no value is stored under "State"; a stored false comes
        /// back as false, not null.
        /// </summary>
        public System.Nullable<bool> State
        {
            get
            {
                bool returnValue;
                if (this.TryGetValue("State", out returnValue))
                {
                    return returnValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["State"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition State_Definition
        {
            get
            {
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("State");
            }
        }
        
        /// <summary>
        /// The explicit value 5 for Unknown leaves 4 unassigned, while Magnetic through Plug take 0
        /// to 3 in declaration order.
        /// </summary>
        public enum ModeOptions
        {
            
            Magnetic,
            
            Needle,
            
            Grip,
            
            Plug,
            
            Unknown = 5,
        }
        
        public SetAttachmentState.ModeOptions Mode_Enum
        {
            get
            {
                // Parses the decimal text of Mode, which Enum.Parse accepts as a numeric value. A
                // Mode of 2 gives "2" and therefore Grip, and 5 gives Unknown. A number that no
                // member has, such as 4, still parses into an unnamed ModeOptions value.
                return ((SetAttachmentState.ModeOptions)(System.Enum.Parse(typeof(SetAttachmentState.ModeOptions), this.Mode.ToString())));
            }
            set
            {
                // Stores the enum's underlying int, so Plug is written as 3, and Mode and
                // Mode_Enum then describe the same stored value.
                this.Mode = ((int)(value));
            }
        }
        
        public System.Nullable<int> Mode
        {
            get
            {
                int returnValue;
                if (this.TryGetValue("Mode", out returnValue))
                {
                    return returnValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["Mode"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Mode_Definition
        {
            get
            {
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Mode");
            }
        }
        
        /// <summary>
        /// Follows the same pattern as Target: the getter returns null when nothing is stored under
        /// "Offset".
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector Offset
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector returnValue;
                if (this.TryGetValue("Offset", out returnValue))
                {
                    return returnValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["Offset"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Offset_Definition
        {
            get
            {
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Offset");
            }
        }
    }
}
