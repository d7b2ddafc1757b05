/*
 * Data-contract wrapper for a parameter value with its unit, description and a reference flag.
 * GetAuditDataInfos skips values that have IsReferenceType set and reads Unit only for Double
 * values.
 */
using System;
using System.Runtime.Serialization;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.DataObjects
{
    /// <summary>
    /// The class wraps the name- value- pairs (for identing there purpose)
    /// </summary>
    [DataContractAttribute]
    public class DataValue : ICloneable
    {
        [DataMemberAttribute]
        public Object Value;

        [DataMemberAttribute]
        public String Unit = "";

        [DataMemberAttribute]
        public String Description = "";

        [DataMemberAttribute]
        public Boolean IsReferenceType = false;

        #region ICloneable Members

        public Object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }
}
