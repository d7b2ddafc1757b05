/*
 * Typed wrapper for the activity registered as GSTPositionmVAPHead, carrying a Target module
 * reference, an integer Index and an AddDetectionCurrent quantity in the key-value store inherited
 * from Activity. Every getter calls TryGetValue with its own key string and gives null on a miss.
 * Every setter writes through the base indexer under that key. Every _Definition property asks the
 * activity's definition for the parameter of the same name, so the three key strings must stay
 * identical between each property and its definition.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{



    /// <summary>
    /// The name must match the TypeName string.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GSTPositionmVAPHead")]
    public class GSTPositionmVAPHead : Activity
    {


        /// <summary>
        /// Passes the direct execution session to the base class and adds no setup.
        /// </summary>
        public GSTPositionmVAPHead(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }


        /// <summary>
        /// Internal, so only this assembly can wrap existing ActivityData.
        /// </summary>
        internal GSTPositionmVAPHead(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }
        
        /// <summary>
        /// For building the activity first and assigning its parameters later.
        /// </summary>
        public GSTPositionmVAPHead()
        {
        }

        public static string TypeName
        {
            get
            {
                return "GSTPositionmVAPHead";
            }
        }
        
        /// <summary>
        /// Inherit is false, so only an attribute declared on this type is looked at.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Throws IndexOutOfRangeException if the attribute is removed.
                return ((DriverModelObjectAttribute)(typeof(GSTPositionmVAPHead).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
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
                // Writes the reference as given; null is not rejected here.
                this["Target"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Target_Definition
        {
            get
            {
                // Uses the "Target" key shared with the property above.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Target");
            }
        }
        
        public System.Nullable<int> Index
        {
            get
            {
                int returnValue;
                // Index is unvalidated, and unset reads as null.
                if (this.TryGetValue("Index", out returnValue))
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
                // Stores the int? as given, null included, with no bounds check.
                this["Index"] = value;
            }
        }
        
        /// <summary>
        /// Shares the "Index" key with the property above.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Index_Definition
        {
            get
            {
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Index");
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AddDetectionCurrent
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // AddDetectionCurrent is null when not given. No default current is filled in
                // here.
                if (this.TryGetValue("AddDetectionCurrent", out returnValue))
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
                // Stores the Quantity reference unchanged; no unit or sign check is made.
                this["AddDetectionCurrent"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition AddDetectionCurrent_Definition
        {
            get
            {
                // Throws if Definition is not an IParameterDefinitionContainer.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("AddDetectionCurrent");
            }
        }
    }
}
