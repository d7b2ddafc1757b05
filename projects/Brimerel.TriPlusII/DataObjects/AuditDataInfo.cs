/*
 * Holds one audit row: a parameter name with a new and optional old value, a unit and a nesting
 * level. The constructors that take a level set IsData to true. The two-value and name-only
 * constructors leave IsData false, so a name-only instance works as a heading row.
 */
namespace Brimerel.TriPlusII.DataObjects
{
    public class AuditDataInfo
    {
        public AuditDataInfo() { }

        public AuditDataInfo(string Parameter, string NewValue, string OldValue) 
        {
            this.Parameter = Parameter;  
            this.NewValue = NewValue;
            this.OldValue = OldValue;
        }


        public AuditDataInfo(string Parameter, string value, int level)
        {
            this.Parameter = Parameter;
            this.NewValue = value;
            this.Level = level;
            this.IsData = true;
        }

        public AuditDataInfo(string Parameter, string value, string unit, int level)
        {
            this.Parameter = Parameter;
            this.NewValue = value;
            this.Unit = unit;
            this.Level = level;
            this.IsData = true;
        }

        public AuditDataInfo(string parameter)
        {
            this.Parameter = parameter;       
        }

        /// <summary>
        /// Null unless a constructor sets it, while Parameter and Unit default to empty strings.
        /// </summary>
        public string NewValue;
        public string OldValue;
        public string Parameter = "";
        public int Level = 0;
        public bool IsData = false;
        public string Unit = "";
    }
}
