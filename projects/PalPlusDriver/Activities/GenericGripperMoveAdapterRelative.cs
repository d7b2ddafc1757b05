/*
 * Typed wrapper for the "GenericGripperMoveAdapterRelative" activity, whose one parameter,
 * RelDistance, is a Quantity stored in the base Activity under the key "RelDistance". Reads go
 * through TryGetValue and yield null when nothing is stored, and writes go through the indexer.
 * RelDistance_Definition asks the activity's Definition for the parameter's definition by the same
 * key.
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
    [DriverModelObject(DriverModelObjectType.Activity, "GenericGripperMoveAdapterRelative")]
    public class GenericGripperMoveAdapterRelative : Activity
    {

#region Construction

        public GenericGripperMoveAdapterRelative(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }

        internal GenericGripperMoveAdapterRelative(ActivityData dataObject) : base(dataObject) { }

        public GenericGripperMoveAdapterRelative() : base() { }
#endregion

        /// <summary>
        /// Must stay equal to the name in the DriverModelObject attribute above the class.
        /// </summary>
        public static string TypeName
        {
            get { return "GenericGripperMoveAdapterRelative"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof (GenericGripperMoveAdapterRelative).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }



           
             #region Parameters
    
              public Quantity RelDistance
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue("RelDistance", out value) ? value : null;
            }
            set
            {
                // The key string here must match the one used in the getter and in
                // RelDistance_Definition, or reads and definition lookups will not refer to the
                // stored value.
                this["RelDistance"] = value;
            }
        }

        public IParameterDefinition RelDistance_Definition
        {
            get { return Definition.GetParameterDefinition("RelDistance"); }
        }

        #endregion
    }
}
