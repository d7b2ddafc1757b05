/*
 * Declares a driver activity named "GetArmPosition" with one integer parameter, Part, kept by key
 * in the base Activity's value store. Part_Enum is a typed view over that same entry, so setting
 * either one changes what the other reads.
 */
using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "GetArmPosition")]
    public class GetArmPosition : Implementation.Objects.Activities.Activity
    {
        public GetArmPosition(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
        internal GetArmPosition(PalPlusApi.ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// Returns X, Y and Z Position of the given arm part
        /// </summary>
        public GetArmPosition() { }

        #region Type
        public new static string TypeName { get { return "GetArmPosition"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(GetArmPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }
        #endregion Type

        #region Parameters
        public PartOptions Part_Enum
        {
            // Converts by text. A Part of 3 becomes "3", which Enum.Parse maps to ToolTip. A
            // stored number outside 1 to 3 parses without error into an unnamed PartOptions value.
            // An unset Part gives empty text, which Enum.Parse rejects with an exception.
            get { return (PartOptions)Enum.Parse(typeof(PartOptions), Part.ToString());}
            set { Part = (int)value;}
        }
        /// <summary>
        /// These numbers are what the Part_Enum setter writes into Part, so changing them changes
        /// the stored value.
        /// </summary>
        public enum PartOptions : int { Head = 1, Tool = 2, ToolTip = 3 }
        public int? Part 
        {
            get
            {
                 int value;
                 if(TryGetValue("Part", out value))
                    return  value;
                 else 
                    return null;
            }
            set { this["Part"] = value; }
        } 
        public IParameterDefinition Part_Definition 
        {   
            get { return Definition.GetParameterDefinition("Part"); }
        }
        #endregion Parameters

        //GLS executes in GLSController
  }
}
