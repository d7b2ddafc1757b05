using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// SequenceInfo
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot("SequenceInfo")]
    public class SequenceInfo : DataObjects.ValueObjectBase
    {
        /// <summary>
        /// RowNumbers
        /// </summary>
        [DataMember] 
        public List<int> RowNumbers = new List<int>();

        /// <summary>
        /// Vials
        /// </summary>
        [DataMember] 
        public List<string> Vials = new List<string>();

        /// <summary>
        /// InstrumentMethodFiles
        /// </summary>
        [DataMember] 
        public List<string> InstrumentMethodFiles = new List<string>();

        /// <summary>
        /// InstrumentMethodData
        /// </summary>
        [DataMember] 
        public List<byte[]> InstrumentMethodData = new List<byte[]>();

        /// <summary>
        /// InjectionVolumes
        /// </summary>
        [DataMember] 
        public List<double> InjectionVolumes = new List<double>();

        /// <summary>
        /// BlankRun
        /// </summary>
        [DataMember] 
        public List<bool> BlankRun = new List<bool>();
    }
}
