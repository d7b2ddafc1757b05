/*
 * Typed view of a "PrimeDilutor" activity with five parameters in the base Activity's keyed store:
 * two module references, Dilutor and WastePosition; SolventPort, a nullable int; and Volume and
 * FlowRate, both Quantity values. Each getter reads its key with TryGetValue and returns null when
 * nothing is stored, and each setter writes through the indexer. Each _Definition property fetches
 * the parameter definition for the same key from the activity's Definition.
 */
#region Namespaces
using System;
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
    /// Kept in step with TypeName, which returns the same "PrimeDilutor" string.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PrimeDilutor")]
    public class PrimeDilutor : Activity
    {

#region Construction

        public PrimeDilutor(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }

        internal PrimeDilutor(ActivityData dataObject) : base(dataObject) { }

        public PrimeDilutor() : base() { }
#endregion

        public static string TypeName
        {
            get { return "PrimeDilutor"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Looks only at attributes declared on PrimeDilutor itself (inherit false) and takes
            // the first, which is the DriverModelObject attribute above.
            get { return typeof (PrimeDilutor).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }



           
             #region Parameters
    
              public IModuleReference Dilutor
        {
            get
            {
                IModuleReference value;
                return TryGetValue("Dilutor", out value) ? value : null;
            }
            set
            {
                this["Dilutor"] = value;
            }
        }

        public IParameterDefinition Dilutor_Definition
        {
            get { return Definition.GetParameterDefinition("Dilutor"); }
        }


        
              /// <summary>
              /// WastePosition is a module reference, the same kind of value as Dilutor, stored
              /// under its own key.
              /// </summary>
              public IModuleReference WastePosition
        {
            get
            {
                IModuleReference value;
                return TryGetValue("WastePosition", out value) ? value : null;
            }
            set
            {
                this["WastePosition"] = value;
            }
        }

        public IParameterDefinition WastePosition_Definition
        {
            get { return Definition.GetParameterDefinition("WastePosition"); }
        }


        
              public Nullable<int> SolventPort
        {
            get
            {
                int value;
                // Unlike the module and Quantity parameters, SolventPort is a plain int, so the
                // cast on null is needed to give the conditional the type int?. An unset port
                // reads as null, and a stored 0 reads as port 0.
                return TryGetValue("SolventPort", out value) ? value : (Nullable<int>) null;
            }
            set
            {
                // No range check is applied here; any int, including a negative one, is passed to
                // the indexer as given.
                this["SolventPort"] = value;
            }
        }

        public IParameterDefinition SolventPort_Definition
        {
            get { return Definition.GetParameterDefinition("SolventPort"); }
        }


        
              public Quantity Volume
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue("Volume", out value) ? value : null;
            }
            set
            {
                this["Volume"] = value;
            }
        }

        public IParameterDefinition Volume_Definition
        {
            get { return Definition.GetParameterDefinition("Volume"); }
        }


        
              public Quantity FlowRate
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue("FlowRate", out value) ? value : null;
            }
            set
            {
                this["FlowRate"] = value;
            }
        }

        public IParameterDefinition FlowRate_Definition
        {
            get { return Definition.GetParameterDefinition("FlowRate"); }
        }

        #endregion
    }
}
