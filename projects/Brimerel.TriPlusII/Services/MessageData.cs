/*
 * Carries a message as an ID plus a list of name/value string pairs, with attributes for
 * data-contract, binary and XML serialization; GetParameter looks a value up by name.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Brimerel.TriPlusII.DataObjects;

namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// MessageData
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot("MessageData")]
    public class MessageData : ValueObjectBase
    {
        /// <summary>
        /// GetParameter
        /// </summary>
        /// <param name="Name">parameter name</param>
        /// <returns>returns</returns>
        public object GetParameter(string Name)
        {
            // Returns null when Parameters is null or no entry matches; otherwise it returns the
            // first matching entry's string Value.
            object retValue = null;
            if(Parameters != null)
            {
                // foreach casts each ArrayList element to ParameterValue, so an element of any
                // other type throws InvalidCastException.
                foreach(ParameterValue pv in Parameters)
                {
                    // The comparison ignores case, so looking up "id" finds an entry named "ID".
                    if(String.Compare(pv.Name, Name, true) == 0)
                    {
                        retValue = pv.Value;
                        break;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// ID
        /// </summary>
        [DataMember] 
        public string ID = "";

        /// <summary>
        /// Parameters
        /// </summary>
        [XmlArrayItem("Parameter", typeof(ParameterValue))]
        [DataMember] 
        public ArrayList Parameters = new ArrayList();
    }

    /// <summary>
    /// ParameterValue
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot("Parameter")]
    public class ParameterValue : ValueObjectBase
    {
        /// <summary>
        /// Name
        /// </summary>
        [DataMember] 
        public string Name = "";

        /// <summary>
        /// Value
        /// </summary>
        [DataMember] 
        public string Value = "";
    }
}
