/*
 * Holds per-instance environment settings that serialize through the data contract and XML
 * attributes. Load rebuilds them from a file and falls back to a default-constructed instance when
 * the file contents are null or empty or reading fails.
 */
namespace Brimerel.TriPlusII.DataObjects
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Brimerel.TriPlusII.Utilities;
    
    [XmlRoot("AppEnvironment")]
    [Serializable]
    [DataContract]
    public class AppEnvironment : ValueObjectBase, ICloneable
    {
        [DataMember]
        public string DeviceKeyName = "LCTriPlusRSH";
        [DataMember]
        public string SettingsKeyName = @"Software\Daltelix\Xcalibur\Devices\LCTriPlusRSH\Settings";
        [DataMember]
        public int InstID = 0;
        [DataMember]
        public int InstanceID = 1;
        [DataMember]
        public int ViewID = 1;

        [DataMember]
        public string ServerHost = "";

        public AppEnvironment()
        {
        }

        public object Clone()
        { 
            return GenericUtilities.Clone(this); 
        }

        /// <summary>
        /// The result starts from defaults, so empty contents or a caught exception still return a
        /// usable object. If deserialization produces something that is not an AppEnvironment, the
        /// as-cast leaves the result null.
        /// </summary>
        public static AppEnvironment Load(string fileName)
        {
            AppEnvironment result = new AppEnvironment();

            try
            {
                string fileContents = FileUtility.ReadStringFromFile(fileName);

                if (!string.IsNullOrEmpty(fileContents))
                {
                    result = ValueObjectBase.Deserialize(typeof(AppEnvironment), fileContents) as AppEnvironment;
                    if (result != null)
                    {
                        result.FinalSerializer();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are traced and swallowed, never rethrown, so the caller receives the
                // defaults.
                System.Diagnostics.Trace.TraceError(ex.Message + " Stack Trace: " + ex.StackTrace);
            }
            return result;
        }
    }
}
