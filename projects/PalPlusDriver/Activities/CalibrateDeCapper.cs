/*
 * Wraps a "CalibrateDeCapper" activity as a typed object whose single parameter, Target, is kept
 * in the base Activity's keyed store under the string "Target". The property reads it with
 * TryGetValue and writes it through the indexer, and Target_Definition looks up the matching
 * definition by that same key.
 */
#region Namespaces
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Entities;
#endregion

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// The name given to this attribute matches the string returned by TypeName, so a rename has to
    /// change both.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "CalibrateDeCapper")]
    public class CalibrateDeCapper : Activity
    {

#region Construction

        public CalibrateDeCapper(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }

        internal CalibrateDeCapper(ActivityData dataObject) : base(dataObject) { }

        public CalibrateDeCapper() : base() { }
#endregion

        public static string TypeName
        {
            get { return "CalibrateDeCapper"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reads the attribute back by reflection; indexing [0] relies on the attribute
            // declared directly on this class.
            get { return typeof (CalibrateDeCapper).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }



           
             #region Parameters
    
              public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                return TryGetValue("Target", out value) ? value : null;
            }
            set
            {
                this["Target"] = value;
            }
        }

        public IParameterDefinition Target_Definition
        {
            get { return Definition.GetParameterDefinition("Target"); }
        }

        #endregion
    }
}
