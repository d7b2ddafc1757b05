/*
 * Typed wrapper for the "HomeStepper" activity with three parameters in the base Activity's keyed
 * store: Target, a module reference; Velocity, a nullable double; and Direction, a nullable int
 * that Direction_Enum also presents as DirectionOptions. Direction and Direction_Enum share one
 * stored value, so setting either changes what the other reads. Each parameter has a _Definition
 * property that looks up its definition by the same key.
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
    [DriverModelObject(DriverModelObjectType.Activity, "HomeStepper")]
    public class HomeStepper : Activity
    {

#region Construction

        public HomeStepper(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }

        internal HomeStepper(ActivityData dataObject) : base(dataObject) { }

        public HomeStepper() : base() { }
#endregion

        public static string TypeName
        {
            get { return "HomeStepper"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof (HomeStepper).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }



           
             #region Enumerated Values
    
		public Nullable<int> Direction {
			get
			{
				int value;
				// The cast on the false branch types the conditional as int?, so a missing value
				// reads as null rather than a default 0.
				return (TryGetValue("Direction", out value) ? value : (Nullable<int>)null);
			}
			set
			{
				this["Direction"] = value;
			}
		}
		public IParameterDefinition Direction_Definition 
		{
			get { return (Definition.GetParameterDefinition("Direction")); }
		}

 public enum DirectionOptions
		{
			Positive = 1,
			Negative = 0
		}

		public DirectionOptions Direction_Enum
		{
			// Parses the int's text into the enum: a stored 1 gives "1" and so Positive, and 0
			// gives Negative. A number with no member, such as 5, parses to an unnamed enum value,
			// and a null Direction gives an empty string, for which Enum.Parse throws
			// ArgumentException.
			get { return (DirectionOptions)(Enum.Parse(typeof(DirectionOptions), Direction.ToString())); }
			set { Direction = ((int) value); }
		}

        #endregion 
    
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


        
              public Nullable<double> Velocity
        {
            get
            {
                double value;
                return TryGetValue("Velocity", out value) ? value : (Nullable<double>) null;
            }
            set
            {
                this["Velocity"] = value;
            }
        }

        public IParameterDefinition Velocity_Definition
        {
            get { return Definition.GetParameterDefinition("Velocity"); }
        }

        #endregion
    }
}
