using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Brimerel.TriPlusII.DataObjects;

namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// SampleResultInfo
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot("SampleResultInfo")]
    public class SampleResultInfo : ValueObjectBase
    {
        /// <summary>
        /// ID
        /// </summary>
        [DataMember] 
        public string ID = "";
     
        /// <summary>
        /// VialID
        /// </summary>
        [DataMember] 
        public string VialID = "";

        /// <summary>
        /// IsHasResult
        /// </summary>
        [DataMember] 
        public bool IsHasResult = false;

        /// <summary>
        /// Data
        /// </summary>
        [DataMember] 
        public object Data = "";
    }
}
