using System;
using System.Runtime.Serialization;
using Brimerel.GCMS.Xcalibur;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// TriPlusIIStatusData
    /// </summary>
    [DataContract]
    public class TriPlusIIStatusData : DataObjects.ValueObjectBase, ICloneable
    {
        /// <summary>
        /// VirInstStatus
        /// </summary>
        [DataMember] public VirInstStatus VirInstStatus = VirInstStatus.ServerFailed;

        /// <summary>
        /// DeviceName
        /// </summary>
        [DataMember] 
        public string DeviceName = "LC TriPlus RSH";

        /// <summary>
        /// StatusMessage
        /// </summary>
        [DataMember] 
        public string StatusMessage = "Server failed";

        /// <summary>
        /// LastError
        /// </summary>
        [DataMember] 
        public string LastError = "";

        /// <summary>
        /// HardwareVersion
        /// </summary>
        [DataMember] 
        public string HardwareVersion = "";

        /// <summary>
        /// FirmwareVersion
        /// </summary>
        [DataMember] 
        public string FirmwareVersion = "";

        /// <summary>
        /// IsAlive
        /// </summary>
        [DataMember] 
        public bool IsAlive = false;

        /// <summary>
        /// IsNotInSequenceRun
        /// </summary>
        [DataMember] 
        public bool IsNotInSequenceRun = false;

        /// <summary>
        /// IsPreviousSampleInjected
        /// </summary>
        [DataMember] 
        public bool IsPreviousSampleInjected = false;

        /// <summary>
        /// ErrorMessage
        /// </summary>
        [DataMember] 
        public string ErrorMessage = "";

        /// <summary>
        /// IsPreviousSampleDone
        /// </summary>
        [DataMember] 
        public bool IsPreviousSampleDone = false;

        /// <summary>
        /// IsHasErrorInSequenceRun
        /// </summary>
        [DataMember] 
        public bool IsHasErrorInSequenceRun = false;

        /// <summary>
        /// IsRunningBatch
        /// </summary>
        [DataMember] 
        public bool IsRunningBatch = false;

        #region ICloneable Members
        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>returns</returns>
        public object Clone()
        {
            // The copy is made by GenericUtilities.Clone, so which fields it carries follows that
            // helper rather than this class.
            return GenericUtilities.Clone(this);
        }
        #endregion
    }
}
