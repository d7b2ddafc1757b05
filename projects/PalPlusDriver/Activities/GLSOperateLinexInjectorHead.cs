/*
 * Typed wrapper for the activity registered as GLSOperateLinexInjectorHead, with a Target module
 * reference and an integer Position kept in the key-value store inherited from Activity.
 * Position_Enum is a view over Position rather than a second value. Setting it casts the enum to
 * int and writes Position. Reading it turns Position into text and parses that back into
 * PositionOptions. Target and Position each pair with a _Definition property that looks up the
 * same key in the activity's definition.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{



    /// <summary>
    /// The name must match the TypeName string.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GLSOperateLinexInjectorHead")]
    public class GLSOperateLinexInjectorHead : Activity
    {


        /// <summary>
        /// Passes the direct execution session to the base class.
        /// </summary>
        public GLSOperateLinexInjectorHead(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }


        /// <summary>
        /// Internal, so only this assembly can wrap existing ActivityData.
        /// </summary>
        internal GLSOperateLinexInjectorHead(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }
        
        /// <summary>
        /// For creating the activity and setting Target and Position afterwards.
        /// </summary>
        public GLSOperateLinexInjectorHead()
        {
        }

        public static string TypeName
        {
            get
            {
                return "GLSOperateLinexInjectorHead";
            }
        }
        
        /// <summary>
        /// Inherit is false, so only an attribute declared on this class is considered.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Throws if the attribute is missing.
                return ((DriverModelObjectAttribute)(typeof(GLSOperateLinexInjectorHead).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
         

        public Telbezo.Palplus.Integration.Driver.IModuleReference Target
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference returnValue;
                // Returns null when Target is unset.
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
                // Stores the reference as given, with no null check here.
                this["Target"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Target_Definition
        {
            get
            {
                // Same "Target" key as the property above, so the two must be renamed together.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Target");
            }
        }
        
        /// <summary>
        /// The numbers are Open 0 and Closed 1. Reordering the members swaps the meaning of stored
        /// positions.
        /// </summary>
        public enum PositionOptions
        {
            
            /// <summary>
            /// Open is the zero value, so default(PositionOptions) is Open.
            /// </summary>
            Open,
            
            Closed,
        }
        
        /// <summary>
        /// Worked case: Position 1 becomes the text "1", which Enum.Parse maps to Closed.
        /// </summary>
        public GLSOperateLinexInjectorHead.PositionOptions Position_Enum
        {
            get
            {
                // Parses the text form of Position. A stored 2 yields an undefined PositionOptions
                // value and not an error, while an unset Position makes the parse throw.
                return ((GLSOperateLinexInjectorHead.PositionOptions)(System.Enum.Parse(typeof(GLSOperateLinexInjectorHead.PositionOptions), this.Position.ToString())));
            }
            set
            {
                // Stores the numeric value, so Closed writes 1.
                this.Position = ((int)(value));
            }
        }
        
        public System.Nullable<int> Position
        {
            get
            {
                int returnValue;
                // Position_Enum reads through this getter; a null here turns into an empty string
                // from Nullable<int>.ToString, and that empty string is what Enum.Parse rejects.
                if (this.TryGetValue("Position", out returnValue))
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
                // Any int is accepted, so values outside PositionOptions can be stored directly
                // here.
                this["Position"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Position_Definition
        {
            get
            {
                // Position_Enum has no definition of its own; both views share this "Position"
                // entry.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Position");
            }
        }
    }
}
