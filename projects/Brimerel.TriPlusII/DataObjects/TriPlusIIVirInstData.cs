/*
 * Defines the serializable data objects for a virtual instrument: a root object that carries
 * version and status text, and a SampleInfo that tracks the current run. SampleInfo holds a
 * SampleDef, which is an ordered list of SampleValue entries. SampleDef builds that list through
 * Add, Insert and AddSampleRange and reads it back as parallel lists of vial IDs, sequence rows
 * and script names. SampleInfo also holds a SampleResultData that maps sample IDs to result
 * records. Run flags sit beside these on SampleInfo, and its Reset returns part of that state to
 * defaults between runs.
 */
using System;
using Brimerel.GCMS.Xcalibur;
using System.Xml.Serialization;


namespace Brimerel.TriPlusII.DataObjects
{
    /// <summary>
    /// XmlRoot names the element "InstData" when XmlSerializer writes this class; of the fields
    /// here, only Version and StatusMessage go into that XML, since the others carry XmlIgnore.
    /// </summary>
    [Serializable]
    [XmlRoot("InstData")]
    public class TriPlusIIVirInstData : ValueObjectBase
    {
        public VersionInfo Version = new VersionInfo();
        public string StatusMessage = "";
        /// <summary>
        /// Excluded from XML, so after deserializing it holds its initializer value NotReady rather
        /// than any earlier status.
        /// </summary>
        [XmlIgnore]
        public VirInstStatus eStatus = VirInstStatus.NotReady;
        /// <summary>
        /// Run-time sample state is likewise kept out of the XML and starts as a fresh SampleInfo.
        /// </summary>
        [XmlIgnore]
        public SampleInfo SampleInfo = new SampleInfo();

        /// <summary>
        /// Adds nothing of its own; the call only passes through to the base implementation.
        /// </summary>
        public override void FinalSerializer()
        {
            base.FinalSerializer();
        }
    }

    [Serializable]
    [XmlRoot("VersionInfo")]
    public class VersionInfo : ValueObjectBase
    {
        public string FWVersion = "";
        public string HWVersion = "";
    }

    [Serializable]
    [XmlRoot("SampleInfo")]
    public class SampleInfo : ValueObjectBase
    {
        public SampleDef SampleDef = new SampleDef();
        public SampleResultData SampleResultData = new SampleResultData();

        public string BarcodeScriptName = "";
        public string BarcodeMethodScript = "";
        /// <summary>
        /// Both barcode parameter maps start null, unlike the other collections here, so readers
        /// must check for null before use.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, DataValue> BarcodeMethodParameters = null;
        public System.Collections.Generic.IDictionary<string, DataValue> BarcodeSampleParameters = null;


        public bool IsExclusive = false;

        /// <summary>
        /// Reset empties these collections with Clear instead of replacing them, so references
        /// handed out earlier stay the same objects.
        /// </summary>
        public System.Collections.Generic.List<string> DoneSampleIDs = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.IDictionary<string, SampleInfoValue> SampleInfoValueDic = new System.Collections.Generic.Dictionary<string, SampleInfoValue>();
        public bool IsRunningXcaliburSequence = false;
        public bool IsNotInSequenceRun = false;
        public bool IsRunOfflineForXcaliburSequence = false;
        public bool IsHasErrorInSequenceRun = false;
        public bool IsPreviousSampleInjected = false;
        public bool IsPreviousSampleDone = false;
        public string ErrorMessage = "";

        public bool IsRunningBatch = false;
        public int CurrentSampleIndexInChromcardSequence = 0;
		public bool IsOfflineCommand = false;
        public string LastRunError = "";
        public bool IsMHEMethod = false;
        public int Repetition = 1;

        /// <summary>
        /// Resets the sample list, done IDs, info dictionary, exclusivity, MHE flag, repetition,
        /// sequence and batch flags, the chromcard index and the offline flag. It leaves
        /// SampleResultData, the barcode fields, IsRunOfflineForXcaliburSequence,
        /// IsHasErrorInSequenceRun, both previous-sample flags, ErrorMessage and LastRunError as
        /// they were.
        /// </summary>
        public void Reset()
        {
            this.SampleDef.Reset();
            DoneSampleIDs.Clear();
            SampleInfoValueDic.Clear();
            this.IsExclusive = false;
            this.IsMHEMethod = false;
			this.Repetition = 1;
            this.IsRunningXcaliburSequence = false;
            this.IsNotInSequenceRun = false;
            this.IsRunningBatch = false;
            this.CurrentSampleIndexInChromcardSequence = 0;
            this.IsOfflineCommand = false;
        }
    }
    
    [Serializable]
    [XmlRoot("SampleDef")]
    public class SampleDef : ValueObjectBase
    {
        /// <summary>
        /// Order matters: the Get...List methods return values in this list's order, and
        /// AddSampleRange pairs IDs with entries by index.
        /// </summary>
        public System.Collections.Generic.List<SampleValue> SampleValueList = new System.Collections.Generic.List<SampleValue>();
        
        /// <summary>
        /// Indices outside 0..Count-1 are ignored silently instead of throwing.
        /// </summary>
        internal void RemoveAt(int index)
        {
            if (index >= 0 && index < this.SampleValueList.Count)
            {
                this.SampleValueList.RemoveAt(index);
            }
        }

        /// <summary>
        /// When the list is empty, one blank SampleValue is created per ID, and then entry i gets
        /// ID i. With a non-empty list no entries are added: extra IDs are dropped, and fewer IDs
        /// than entries makes sampleIDList[i] throw ArgumentOutOfRangeException. Example: an empty
        /// list and IDs {"A","B"} give two entries with SampleID A and B; three entries and five
        /// IDs set only the first three.
        /// </summary>
        internal void AddSampleRange(System.Collections.Generic.IEnumerable<string> sampleIDs)
        {
            // The sequence is enumerated once into a list so it can be indexed and counted.
            System.Collections.Generic.List<string> sampleIDList = System.Linq.Enumerable.ToList(sampleIDs);
            if (this.SampleValueList.Count == 0)
            {
                foreach (string sampleID in sampleIDList)
                {
                    this.SampleValueList.Add(new SampleValue());
                }
            }
            for (int i = 0; i < this.SampleValueList.Count; i++)
            {
                this.SampleValueList[i].SampleID = sampleIDList[i];
            }
        }

        /// <summary>
        /// Builds a new list on each call, index-aligned with SampleValueList, so changing the
        /// returned list does not touch the entries.
        /// </summary>
        internal System.Collections.Generic.List<string> GetVialIDList()
        {
            System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
            for (int i = 0; i < this.SampleValueList.Count; i++)
            {
                rc.Add(this.SampleValueList[i].VialID);
            }
            return rc;
        }

        /// <summary>
        /// Same index alignment as GetVialIDList, here with sequence rows.
        /// </summary>
        internal System.Collections.Generic.List<int> GetVialSequenceRowList()
        {
            System.Collections.Generic.List<int> rc = new System.Collections.Generic.List<int>();
            for (int i = 0; i < this.SampleValueList.Count; i++)
            {
                rc.Add(this.SampleValueList[i].SequenceRow);
            }
            return rc;
        }

        internal System.Collections.Generic.List<string> GetScriptNameList()
        {
            System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
            for (int i = 0; i < this.SampleValueList.Count; i++)
            {
                rc.Add(this.SampleValueList[i].ScriptName);
            }
            return rc;
        }

        /// <summary>
        /// Overload for callers without sample parameters: it passes a new empty
        /// ParameterCollection, so each entry gets its own instance.
        /// </summary>
        internal void Add(int sampleRow, string vial, string scriptName, string displayName, System.Collections.Generic.IDictionary<string, DataValue> methodParameters, bool isSampleType, bool isHasSampleIndexParameter,bool isMonitorResult)
        {
            this.Add(sampleRow, vial, scriptName, displayName, methodParameters, new Telbezo.Palplus.Integration.Driver.ParameterCollection(), isSampleType, isHasSampleIndexParameter,isMonitorResult);
        }
        /// <summary>
        /// Appends to the end. methodParameters and sampleParameters are stored as references, so
        /// the entry shares those objects with the caller.
        /// </summary>
        internal void Add(int sampleRow, string vial, string scriptName, string displayName, System.Collections.Generic.IDictionary<string, DataValue> methodParameters, Telbezo.Palplus.Integration.Driver.ParameterCollection sampleParameters, bool isSampleType, bool isHasSampleIndexParameter, bool isMonitorResult)
        {
            SampleValue sampleValue = new SampleValue();
            sampleValue.SequenceRow = sampleRow;
            sampleValue.VialID = vial;
            sampleValue.ScriptName = scriptName;
            sampleValue.DisplayName = displayName;
            sampleValue.MethodParameters = methodParameters;
            sampleValue.SampleParameterCollection = sampleParameters;
            sampleValue.IsSampleType = isSampleType;
            sampleValue.IsHasSampleIndexParameter = isHasSampleIndexParameter;
            sampleValue.IsMonitorResult = isMonitorResult;
            this.SampleValueList.Add(sampleValue);
        }

        /// <summary>
        /// Sets the same fields as Add but places the entry at pos; List.Insert throws
        /// ArgumentOutOfRangeException unless 0 &lt;= pos &lt;= Count, and pos == Count appends.
        /// </summary>
        internal void Insert(int pos, int sampleRow, string vial, string scriptName, string displayName, System.Collections.Generic.IDictionary<string, DataValue> methodParameters, Telbezo.Palplus.Integration.Driver.ParameterCollection sampleParameters, bool isSampleType, bool isHasSampleIndexParameter, bool isMonitorResult)
        {
            SampleValue sampleValue = new SampleValue();
            sampleValue.SequenceRow = sampleRow;
            sampleValue.VialID = vial;
            sampleValue.ScriptName = scriptName;
            sampleValue.DisplayName = displayName;
            sampleValue.MethodParameters = methodParameters;
            sampleValue.SampleParameterCollection = sampleParameters;
            sampleValue.IsSampleType = isSampleType;
            sampleValue.IsHasSampleIndexParameter = isHasSampleIndexParameter;
            sampleValue.IsMonitorResult = isMonitorResult;
            this.SampleValueList.Insert(pos, sampleValue);
        }
        public int Count
        {
            get { return this.SampleValueList.Count; }
        }

        public void Reset()
        {
            this.SampleValueList.Clear();
        }
    }

    [Serializable]
    [XmlRoot("SampleValue")]
    public class SampleValue : ValueObjectBase
    {
        /// <summary>
        /// These defaults remain on entries created by AddSampleRange, which sets only SampleID.
        /// </summary>
        public int SequenceRow = 0;
        public string VialID = "";
        public string ScriptName = "";
        public string DisplayName = "";
        public System.Collections.Generic.IDictionary<string, DataValue> MethodParameters = new System.Collections.Generic.Dictionary<string, DataValue>();
        public Telbezo.Palplus.Integration.Driver.ParameterCollection SampleParameterCollection = new Telbezo.Palplus.Integration.Driver.ParameterCollection();
        public string SampleID = "";
        public bool IsSampleType = true;
        public bool IsHasSampleIndexParameter = false;
        public bool IsMonitorResult = false;
    }

    [Serializable]
    [XmlRoot("SampleInfo")]
    public class SampleInfoValue : ValueObjectBase
    {
        public Telbezo.Palplus.Integration.Driver.Scheduled.PalPlusSampleState SampleState = 
            Telbezo.Palplus.Integration.Driver.Scheduled.PalPlusSampleState.None;
        public bool HasCompleted = false;
        public bool HasError = false;
        public string ErrorMessage = "";
        public Telbezo.Palplus.Integration.Driver.Scheduled.PalPlusSampleResult ResultState =
            Telbezo.Palplus.Integration.Driver.Scheduled.PalPlusSampleResult.None;
        public Object Result = null;
        public String ExecutionLog = "";
    }

    [Serializable]
    [XmlRoot("SampleResultData")]
    public class SampleResultData : ValueObjectBase
    {
        /// <summary>
        /// Keyed by sample ID; each record also carries a vial ID, so the vial lookups below must
        /// scan all values.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, Brimerel.TriPlusII.Services.SampleResultInfo> SampleResultDic = new System.Collections.Generic.Dictionary<string, Brimerel.TriPlusII.Services.SampleResultInfo>();

        /// <summary>
        /// First write wins: an ID already present is ignored, and its old vial and data are kept.
        /// This method does not set IsHasResult; Update sets it to true.
        /// </summary>
        public void Add(string ID, string VialID, Object Data)
        {
            if (!SampleResultDic.ContainsKey(ID))
            {
                Brimerel.TriPlusII.Services.SampleResultInfo data = new Brimerel.TriPlusII.Services.SampleResultInfo();
                data.ID = ID;
                data.VialID = VialID;
                data.Data = Data;
                SampleResultDic.Add(ID, data);
            }
        }

        /// <summary>
        /// An unknown ID is a no-op.
        /// </summary>
        public void Remove(string ID)
        {
            if (SampleResultDic.ContainsKey(ID))
            {
                SampleResultDic.Remove(ID);
            }
        }

        public void Clear()
        {
            SampleResultDic.Clear();
        }

        public bool IsExist(string ID)
        {
            if (SampleResultDic.ContainsKey(ID)) return true;
            else return false;
        }

        /// <summary>
        /// Only changes records that Add already created, storing the data and marking the record
        /// as having a result; an unknown ID is ignored rather than added.
        /// </summary>
        public void Update(string ID, Object Data)
        {
            if (SampleResultDic.ContainsKey(ID))
            {
                SampleResultDic[ID].Data = Data;
                SampleResultDic[ID].IsHasResult = true;
            }
        }

        /// <summary>
        /// True when any record for the vial has IsHasResult set. For example, two IDs on vial "5"
        /// with only one of them updated still return true.
        /// </summary>
        public bool IsHasResult(string VialID)
        {
            foreach (Brimerel.TriPlusII.Services.SampleResultInfo data in SampleResultDic.Values)
            {
                if (data.VialID == VialID && data.IsHasResult) return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns the first matching record in the dictionary's enumeration order, or null. With
        /// several IDs on one vial, which record comes back is not tied to any key order.
        /// </summary>
        public Brimerel.TriPlusII.Services.SampleResultInfo GetByVial(string VialID)
        {
            foreach (Brimerel.TriPlusII.Services.SampleResultInfo data in SampleResultDic.Values)
            {
                if (data.VialID == VialID) return data;
            }
            return null;
        }
        
        /// <summary>
        /// Returns null, not an exception, for an unknown ID.
        /// </summary>
        public Brimerel.TriPlusII.Services.SampleResultInfo Get(string ID)
        {
            if (SampleResultDic.ContainsKey(ID)) return SampleResultDic[ID];
            else return null;
        }
    }
}
