using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>A definition wrapper class for the GLSSetGrabObject DriverModelType</summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "GLSSetGrabObject")]
    public class GLSSetGrabObject : Activity
    {
        /// <summary>Constructor for creating active objects</summary>
        /// <param name="directExecutionSession">Direct execution session experienced by the host object</param>
        public GLSSetGrabObject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        /// <summary>Constructor for internal use (directly wrapping a data object)</summary>
        internal GLSSetGrabObject(PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }
        /// <summary>Constructor for creating passive object for serialization purposes</summary>
        public GLSSetGrabObject()
        {
        }
        /// <summary>Gets the object type name</summary>
        public static string TypeName
        {
            // Kept equal to the string in the DriverModelObjectAttribute above.
            get { return @"GLSSetGrabObject"; }
        }
        private static DriverModelObjectAttribute MetadataInternal
        {
            get
            {
                // Reads only this class's own attribute; the index below assumes at least one is
                // present.
                var attrs = typeof(GLSSetGrabObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return attrs[0] as DriverModelObjectAttribute;
            }
        }
        /// <summary>Gets or sets the Reset parameter</summary>
        public bool? Reset
        {
            get
            {
                bool value;
                // Null means Reset is unset, distinct from false, so callers must not treat null
                // as false.
                if (TryGetValue<bool>("Reset", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Reset"] = value; }
        }
        /// <summary>Gets the definition of the Reset parameter</summary>
        public IParameterDefinition Reset_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Reset"); }
        }
        /// <summary>Gets or sets the GrabDistance parameter</summary>
        public Quantity GrabDistance
        {
            get
            {
                Quantity value;
                // Quantity is a reference type here, so null covers both a missing key and a
                // stored null.
                if (TryGetValue<Quantity>("GrabDistance", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["GrabDistance"] = value; }
        }
        /// <summary>Gets the definition of the GrabDistance parameter</summary>
        public IParameterDefinition GrabDistance_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("GrabDistance"); }
        }
        /// <summary>Gets or sets the RetractDistanceBefore parameter</summary>
        public Quantity RetractDistanceBefore
        {
            get
            {
                Quantity value;
                // Unset before-retract distance reads as null rather than zero.
                if (TryGetValue<Quantity>("RetractDistanceBefore", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["RetractDistanceBefore"] = value; }
        }
        /// <summary>Gets the definition of the RetractDistanceBefore parameter</summary>
        public IParameterDefinition RetractDistanceBefore_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("RetractDistanceBefore"); }
        }
        /// <summary>Gets or sets the RetractDistanceAfter parameter</summary>
        public Quantity RetractDistanceAfter
        {
            get
            {
                Quantity value;
                // Unset after-retract distance reads as null rather than zero.
                if (TryGetValue<Quantity>("RetractDistanceAfter", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["RetractDistanceAfter"] = value; }
        }
        /// <summary>Gets the definition of the RetractDistanceAfter parameter</summary>
        public IParameterDefinition RetractDistanceAfter_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("RetractDistanceAfter"); }
        }
    }
}
