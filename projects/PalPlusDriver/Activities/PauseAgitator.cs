/*
 * Declares a driver activity named "PauseAgitator" whose single parameter, Agitator, is a module
 * reference kept by key in the base Activity's value store.
 */
using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "PauseAgitator")]
    public class PauseAgitator : Implementation.Objects.Activities.Activity
    {
        /// <summary>
        /// The session constructor and the internal ActivityData constructor both pass straight to
        /// the base Activity; the internal one can be called only from within this assembly.
        /// </summary>
        public PauseAgitator(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
        internal PauseAgitator(PalPlusApi.ActivityData dataObject) : base(dataObject) { }
        public PauseAgitator() { }

        #region Type
        public new static string TypeName { get { return "PauseAgitator"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(PauseAgitator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }
        #endregion Type

        #region Parameters
        public IModuleReference Agitator 
        {
            get
            {
                 IModuleReference value;
                 // A missing "Agitator" entry yields null rather than an exception, so callers
                 // must check before using the reference.
                 if(TryGetValue("Agitator", out value))
                    return  value;
                 return null;
            }
            set { this["Agitator"] = value; }
        } 
        public IParameterDefinition Agitator_Definition 
        {   
            get { return Definition.GetParameterDefinition("Agitator"); }
        }
        #endregion Parameters

        //GLS executes in GLSController
  }
}
