/*
 * Declares a driver activity registered as "EmptySyringe" whose one parameter, FlowRate, lives in
 * the base Activity's keyed value store rather than in a field, so reads go through TryGetValue
 * and writes through the indexer, both under the same string key.
 */
using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "EmptySyringe")]
    public class EmptySyringe : Implementation.Objects.Activities.Activity
    {
        public EmptySyringe(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
        internal EmptySyringe(PalPlusApi.ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// Empties Syringe
        /// </summary>
        public EmptySyringe() { }

        #region Type
        public new static string TypeName { get { return "EmptySyringe"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reads back the DriverModelObject attribute declared on this class; index 0
                // exists because the attribute sits directly on the class, and the false argument
                // skips inherited copies.
                return typeof(EmptySyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }
        #endregion Type


        #region Parameters
        public Entities.Quantity FlowRate 
        {
            get
            {
                 Entities.Quantity value;
                 // Returns null when no FlowRate has been stored, so callers can tell an unset
                 // parameter from any set value.
                 if(TryGetValue("FlowRate", out value))
                    return  value;
                 return null;
            }
            set { this["FlowRate"] = value; }
        } 
        public IParameterDefinition FlowRate_Definition 
        {   
            get { return Definition.GetParameterDefinition("FlowRate"); }
        }
        #endregion Parameters

        //GLS executes in GLSController
  }
}
