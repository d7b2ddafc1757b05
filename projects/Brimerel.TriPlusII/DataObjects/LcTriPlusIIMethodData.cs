/*
 * Builds, persists and edits autosampler method data by passing it through an offline scripting
 * client driver. The factory's Create reads embedded script resources, loads each script into a
 * temporary driver built from the offline client configuration XML, and keeps the driver's
 * exported methods as XML text. Load instead deserializes saved bytes. OfflineClientDriverHelper
 * rebuilds a live driver from those two XML strings, serves method names, parameters and editor
 * packets, and writes each save back into ExportedMethods. The method data class flattens chosen
 * parameters into index-aligned key/value lists and renders everything as audit XML.
 */
namespace Brimerel.TriPlusII.DataObjects
{
    using Telbezo.Palplus.Integration.Driver;
    using Telbezo.Palplus.Integration.Driver.ClientServer;
    using Telbezo.Palplus.Integration.Driver.Controls;
    using Telbezo.Palplus.Integration.Driver.DataExchange;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml.Linq;
    using Brimerel.TriPlusII.Utilities;
    
    public class LcTriPlusII2017MethodData : IComparer<LcTriPlusII2017MethodData>
    {

        #region Properties

        /// <summary>
        /// Defaults to Unknown, so GetMethodNameFromWorkingMode yields null until a mode or a
        /// MethodName is set.
        /// </summary>
        public eWorkingMode WorkingMode { get; set; } = eWorkingMode.Unknown;

        public string MethodName { get; set; }

        public InjectorModule Injector_Module { get; set; } = new InjectorModule();

        public SyringeModule Syringe_Module { get; set; } = new SyringeModule();

        public ChromatographModule Chromatograph_Module { get; set; } = new ChromatographModule();

        public CooledTrayModule CooledTrayModule { get; set; } = new CooledTrayModule();

        public Module PrepAheadInputSignals { get; set; } = new Module(); 

        public bool EnablePrepAhead { get; set; }
        
        public decimal MinimumWaitTimeAfterInjection { get; set; }

        /// <summary>
        /// MethodScriptsResourceNames, MethodScripts and MethodNames grow in step. The factory adds
        /// one resource name and one script per resource, then one name per script.
        /// LoadMethodOrScript with saving appends "Custom", the script and its name together.
        /// </summary>
        public List<string> MethodScriptsResourceNames = new List<string>();

        public List<string> MethodNames = new List<string>();

        public List<string> MethodScripts = new List<string>();

        /// <summary>
        /// MethodParameterKeys and MethodParameters are parallel lists: key i belongs to value i,
        /// and GetMethodParameters pairs them by that index.
        /// </summary>
        public List<string> MethodParameterKeys = new List<string>();

        public List<DataValue> MethodParameters = new List<DataValue>();

        /// <summary>
        /// OfflineClientConfiguration and ExportedMethods hold XML text. Load and the helper
        /// constructor reject data where either is null.
        /// </summary>
        public string OfflineClientConfiguration { get; set; }

        public string ExportedMethods { get; set; }
                
        #endregion


        /// <summary>
        /// Orders two instances by comparing their formatted audit XML as strings. Any difference
        /// in name, mode, module address or stored parameter therefore changes the order.
        /// </summary>
        public int Compare(LcTriPlusII2017MethodData x, LcTriPlusII2017MethodData y)
        {
            string x1 = x.CreateFormattedData(false);
            string y1 = y.CreateFormattedData(false);
            return x1.CompareTo(y1);
        }

        /// <summary>
        /// Returns a single level-0 audit entry. Its text holds the resolved method name and then
        /// one "key: value unit" line per stored parameter; for example key "volume", value 2.5 and
        /// unit "uL" give "volume: 2.5 uL".
        /// </summary>
        public virtual List<AuditDataInfo> GetAuditDataInfos()
        {
            List<AuditDataInfo> list = new List<AuditDataInfo>();
            
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Method Name: " + GetMethodNameFromWorkingMode());
            sb.AppendLine("Method Parameters:");
            var parameterDictionary = GetMethodParameters();
            foreach (var kvp in parameterDictionary)
            {
                sb.AppendLine(string.Format("{0}: {1} {2}",kvp.Key, kvp.Value.Value, kvp.Value.Unit));
            }
            sb.AppendLine();
            sb.AppendLine("written by LcTriPlusII2017MethodData.GetAuditDataInfos() in NorbeVan.dll");
            var auditInfo = new AuditDataInfo();
            auditInfo.Parameter = sb.ToString();
            auditInfo.Level = 0;
            list.Add(auditInfo);
            return list;
        }
        
        /// <summary>
        /// An explicit MethodName always wins. Otherwise the two tool modes map to fixed method
        /// names, and any other mode, including Unknown, gives null.
        /// </summary>
        public string GetMethodNameFromWorkingMode()
        {
            string methodName = null;
            if (this.MethodName != null)
            {
                methodName = this.MethodName;
            }
            else
            {
                switch (this.WorkingMode)
                {
                    case eWorkingMode.LCMS_P_Tool:
                        methodName = "LCMS_Standard";
                        break;
                    case eWorkingMode.Universal_Syringe_Liquid_Tool:
                        methodName = "LC_Standard_Injection_F24V09";
                        break;
                    default:
                        methodName = null;
                        break;
                }
            }

            return methodName;
        }
        
        /// <summary>
        /// Replaces the stored parameters with one entry per name, in the collection's order. A Uri
        /// is kept as its string with IsReferenceType set. A double is read again as a Quantity so
        /// its unit is kept beside the raw number. Any other value is stored as is, with no unit.
        /// </summary>
        public void SetParameterCollection(ParameterCollection parameterCollection)
        {
            MethodParameterKeys.Clear();
            MethodParameters.Clear();
            foreach (var key in parameterCollection.ParameterNames)
            {
                var value = parameterCollection.GetValue(key);
                var uri = value as Uri;
                if (uri != null)
                {
                    MethodParameterKeys.Add(key);
                    var dataValue = new DataValue();
                    dataValue.Value = uri.ToString();
                    dataValue.IsReferenceType = true;
                    MethodParameters.Add(dataValue);                    
                }
                else if (value is double)
                {
                    var quantity = parameterCollection.GetValue<Quantity>(key);
                    MethodParameterKeys.Add(key);
                    var dataValue = new DataValue();
                    dataValue.Value = (double)value;
                    dataValue.Unit = quantity.Unit;
                    dataValue.IsReferenceType = false;
                    MethodParameters.Add(dataValue);
                }
                else
                {
                    MethodParameterKeys.Add(key);
                    var dataValue = new DataValue();
                    dataValue.Value = value;
                    dataValue.IsReferenceType = false;
                    MethodParameters.Add(dataValue);
                }
            }
        }

        /// <summary>
        /// Pairs keys and values by index into a new dictionary. A repeated key makes
        /// Dictionary.Add throw ArgumentException, and a values list shorter than the keys list
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public IDictionary<string, DataValue> GetMethodParameters()
        {
            Dictionary<string, DataValue> dictionary = new Dictionary<string, DataValue>();
            for (int i = 0; i < this.MethodParameterKeys.Count; i++)
            {
                dictionary.Add(this.MethodParameterKeys[i], this.MethodParameters[i]);
            }
            return dictionary;
        }
        
        #region Audit

        /// <summary>
        /// Produces the audit XML: a CmFormattedData root with four Object sections. These are
        /// current method, single-sample overlapping, mandatory module addresses and method
        /// parameters, each holding Property elements with DisplayName and Value children.
        /// </summary>
        public string CreateFormattedData(bool localize)
        {
            XDocument xDocument = new XDocument();
            // Root element
            XElement containerElement = new XElement("CmFormattedData");
            xDocument.Add(containerElement);

            // Current Method
            XElement currentMethodElement = CreateObject("Current Method", "DeviceSection", "Brimerel.LC.TriPlusRSH");
            containerElement.Add(currentMethodElement);

            var element1 = CreatePropertyWithValue("MethodName", this.MethodName);
            currentMethodElement.Add(element1);

            var element2 = CreatePropertyWithValue("WorkingMode", this.WorkingMode.ToString());
            currentMethodElement.Add(element2);

            var element3 = CreatePropertyWithValue("MethodNameFromWorkingMode", this.GetMethodNameFromWorkingMode());
            currentMethodElement.Add(element3);


            // Single Sample Overlapping
            XElement overlappingElement = CreateObject("SingleSampleOverlapping", "DeviceSection", "Brimerel.LC.TriPlusRSH");
            containerElement.Add(overlappingElement);
            var element4 = CreatePropertyWithValue("EnablePrepAhead", this.EnablePrepAhead ? "True" : "False");
            overlappingElement.Add(element4);
            // Formats with two decimals in the current culture: 1.5 becomes "1.50", or "1,50"
            // under a comma-decimal culture.
            var element5 = CreatePropertyWithValue("MinimumWaitTimeAfterInjection", this.MinimumWaitTimeAfterInjection.ToString("0.00"));
            overlappingElement.Add(element5);
            
            // Mandatory Modules
            XElement mandatoryModulesElement = CreateObject("Mandatory Modules", "DeviceSection", "Brimerel.LC.TriPlusRSH");
            containerElement.Add(mandatoryModulesElement);

            var element6 = CreatePropertyWithValue("Injector_Module", Injector_Module.Address);
            mandatoryModulesElement.Add(element6);

            var element7 = CreatePropertyWithValue("Syringe_Module", Syringe_Module.Address);
            mandatoryModulesElement.Add(element7);

            var element8 = CreatePropertyWithValue("Chromatograph_Module", Chromatograph_Module.Address);
            mandatoryModulesElement.Add(element8);

            var element9 = CreatePropertyWithValue("CooledTrayModule", this.CooledTrayModule.Address);
            mandatoryModulesElement.Add(element9);

            // MethodParameters
            XElement methodParametersElement = CreateObject("Method Parameters", "DeviceSection", "Brimerel.LC.TriPlusRSH");
            containerElement.Add(methodParametersElement);

            var parameters = this.GetMethodParameters();
            foreach (var kvp in parameters)
            {
                // A null DataValue is written as "null". A null Value or Unit inside a DataValue
                // also becomes the text "null", so 3.0 with no unit renders as "3 null".
                if (kvp.Value != null)
                {
                    var value = kvp.Value.Value ?? "null";
                    var unit = kvp.Value.Unit ?? "null";
                    var element10 = CreatePropertyWithValue(kvp.Key, string.Format("{0} {1}", value, unit));
                    methodParametersElement.Add(element10);
                }
                else
                {
                    var element10 = CreatePropertyWithValue(kvp.Key, "null");
                    methodParametersElement.Add(element10);
                }

            }
            
            return xDocument.ToString();
        }

        /// <summary>
        /// Creates an Object element with type and id attributes and a DisplayName child that
        /// carries the shown name.
        /// </summary>
        private XElement CreateObject(string displayName, string type, string id)
        {
            XElement element = new XElement("Object");
            element.SetAttributeValue("type", type);
            element.SetAttributeValue("id", id);

            XElement displayNameElement = new XElement("DisplayName");
            displayNameElement.SetAttributeValue("value", displayName);
            element.Add(displayNameElement);

            return element;
        }

        /// <summary>
        /// A null value is written as an empty attribute. This is needed because SetAttributeValue
        /// with null would remove the attribute instead.
        /// </summary>
        private XElement CreatePropertyWithValue(string displayName, string value)
        {
            XElement propertyElement = new XElement("Property");

            XElement displayNameElement = new XElement("DisplayName");
            displayNameElement.SetAttributeValue("value", displayName);
            propertyElement.Add(displayNameElement);

            XElement valueElement = new XElement("Value");
            valueElement.SetAttributeValue("value", value ?? "");
            propertyElement.Add(valueElement);
            return propertyElement;
        }

        #endregion Audit

    }
    public class LcTriPlusII2017MethodDataFactory
    {
        private const string LC_Scripts = "LC_Scripts";
        private const string Cmd_Scripts = "Cmd_Scripts";

        #region Constructor

        public LcTriPlusII2017MethodDataFactory()
        {

        }

        #endregion

        #region Create LcTriPlusII2017MethodData

        /// <summary>
        /// Order matters here. The configuration must be set before the script loader runs, because
        /// that loader builds its driver from it, and the scripts must be read from resources
        /// before they can be fed to that driver.
        /// </summary>
        public LcTriPlusII2017MethodData Create(string offlineClientConfiguration)
        {
            LcTriPlusII2017MethodData methodData = new LcTriPlusII2017MethodData();
            methodData.OfflineClientConfiguration = offlineClientConfiguration;
            LoadScriptsFromEmbeddedResources(methodData);
            LoadAllMethodScriptsAndStoreInExportedMethod(methodData);
            return methodData;
        }

        private void LoadScriptsFromEmbeddedResources(LcTriPlusII2017MethodData methodData)
        {
            // Resources come from the assembly that defines TriPlusIIConfigurationData. A resource
            // is selected when either marker appears anywhere in its name, not only at the start.
            var assembly = typeof(TriPlusIIConfigurationData).Assembly;
            var resourceNames = assembly.GetManifestResourceNames();
            foreach (var resourceName in resourceNames)
            {
                if (resourceName.Contains(LC_Scripts) || resourceName.Contains(Cmd_Scripts))
                {

                    using (System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName))
                    using (StreamReader sr = new StreamReader(stream))
                    {
                        // The name and the script are added together so the two lists stay
                        // index-aligned.
                        methodData.MethodScriptsResourceNames.Add(resourceName);
                        string methodScript = sr.ReadToEnd();
                        methodData.MethodScripts.Add(methodScript);
                    }
                }
            }
        }

        private void LoadAllMethodScriptsAndStoreInExportedMethod(LcTriPlusII2017MethodData methodData)
        {
            // A temporary offline driver is built from the configuration XML and disposed at the
            // end of the using block. Only its exported methods survive, kept as XML text.
            var exchangeDataPackage = ExchangeDataPackage.FromXml(global::TriPlusII.Common.Utilities.XmlUtility.String2XmlDocument(methodData.OfflineClientConfiguration));
            using (var offlineClient = ScriptingFactory.CreateClientDriver(exchangeDataPackage))
            {
                // Clearing first leaves exactly one name per entry of MethodScripts, in the same
                // order.
                methodData.MethodNames.Clear();
                
                foreach (var methodScript in methodData.MethodScripts)
                {
                    // Each script is encoded as UTF-8 and passed to the scheduler as a stream. The
                    // method name the scheduler returns is recorded.
                    var methodScriptBytes = System.Text.Encoding.UTF8.GetBytes(methodScript);
                    using (var memoryContainingMethodScript = new MemoryStream(methodScriptBytes))
                    {
                        var name = offlineClient.Services.GetSchedulerService().LoadMethodOrScript(memoryContainingMethodScript);
                        methodData.MethodNames.Add(name);
                    }
                }

                // The export runs after every script is loaded, so the snapshot contains all of
                // them.
                var exportedMethodsDataPackage = offlineClient.Services.GetSchedulerService().ExportMethods();
                methodData.ExportedMethods = global::TriPlusII.Common.Utilities.XmlUtility.XmlDocument2String(exportedMethodsDataPackage.ToXml());
            }
        }                        

        #endregion

        #region Load

        /// <summary>
        /// Deserializes saved bytes and rejects any result missing either XML string, since the
        /// helper needs both to rebuild its driver.
        /// </summary>
        public LcTriPlusII2017MethodData Load(byte[] bs)
        {
            var result = MethodUtility.Deserialize<LcTriPlusII2017MethodData>(bs);

            if (result.ExportedMethods == null || result.OfflineClientConfiguration == null)
            {
                throw new ArgumentException("methodData.OfflineClientConfiguration and methodData.ExportedMethod must NOT be null");
            }
            return result;
        }
        #endregion
    }

    /// <summary>
    /// Keeps one live offline driver for the given method data, built in the constructor. Save and
    /// LoadMethodOrScript write changes back into that same method data object, so persist it
    /// afterwards. Dispose releases the driver.
    /// </summary>
    public class OfflineClientDriverHelper : IDisposable
    {
        #region Private members

        LcTriPlusII2017MethodData m_methodData;
        IPalPlusDriver m_palPlusDriver;

        #endregion

        #region Constructor

        public OfflineClientDriverHelper(LcTriPlusII2017MethodData methodData)
        {            
            if (methodData.OfflineClientConfiguration == null || methodData.ExportedMethods == null)
            {
                throw new ArgumentException("methodData.OfflineClientConfiguration and methodData.ExportedMethod must NOT be null");
            }

            m_methodData = methodData;
            
            m_palPlusDriver = CreateOfflineClientDriver();
        }

        private IPalPlusDriver CreateOfflineClientDriver()
        {
            // Both XML strings are parsed first. The configuration then builds the driver, and the
            // saved methods are imported into its scheduler.
            var exchangeDataPackage = ExchangeDataPackage.FromXml(this.String2XmlDocument(m_methodData.OfflineClientConfiguration));
            var exchangeDataPackage2 = ExchangeDataPackage.FromXml(this.String2XmlDocument(m_methodData.ExportedMethods));
            var palPlusDriver = ScriptingFactory.CreateClientDriver(exchangeDataPackage);
            palPlusDriver.Services.GetSchedulerService().ImportMethods(exchangeDataPackage2);
            return palPlusDriver;
        }

        #endregion
        
        public List<string> GetMethodNames()
        {
            return this.m_palPlusDriver.Services.GetSchedulerService().GetMethodNames().ToList();
        }

        /// <summary>
        /// Pairs each method whose name does not start with "Cmd" with a working mode, chosen from
        /// the declared type of its "tool" parameter. IToolLiquid gives the liquid-tool mode,
        /// IToolLc gives the LCMS mode, and other types add nothing. The two named methods are
        /// added as liquid-tool regardless of type, so they can appear twice.
        /// </summary>
        public List<KeyValuePair<eWorkingMode, string>> GetMethodNamesByWorkingMode()
        {
            List<KeyValuePair<eWorkingMode, string>> list = new List<KeyValuePair<eWorkingMode, string>>();
            foreach (string text in this.GetMethodNames())
            {
                // ignore Cmd_Prepare_Idle etc.
                if (!text.StartsWith("Cmd", StringComparison.InvariantCultureIgnoreCase))
                {
                    var parameterCollection = this.m_palPlusDriver.Services.GetSchedulerService().GetMethodParameters(text);
                    var obj = parameterCollection["tool"];
                    var methodDefinition = this.m_palPlusDriver.Services.GetSchedulerService().GetMethodDefinition(text);
                    var parameterDefinition = methodDefinition.GetMethodParameter("tool");
                    var typeName = parameterDefinition.TypeName;
                    if (typeName == "IToolLiquid")
                    {
                        list.Add(new KeyValuePair<eWorkingMode, string>(eWorkingMode.Universal_Syringe_Liquid_Tool, text));
                    }
                    else if (typeName == "IToolLc")
                    {
                        list.Add(new KeyValuePair<eWorkingMode, string>(eWorkingMode.LCMS_P_Tool, text));
                    }

                    if (text == "LC_TripleWait_Injection_V01" || text== "SimpleInjection")
                    {
                        list.Add(new KeyValuePair<eWorkingMode, string>(eWorkingMode.Universal_Syringe_Liquid_Tool, text));
                    }
                }                
            }
            return list;
        }

        public ParameterCollection GetMethodParameters(string methodName)
        {
            return this.m_palPlusDriver.Services.GetSchedulerService().GetMethodParameters(methodName);
        }

        public string GetMethodDescription(string methodName)
        {
            return this.m_palPlusDriver.Services.GetSchedulerService().GetMethodDefinition(methodName).Description;
        }

        public void SetMethodParameters(string methodName, ParameterCollection parameterCollection)
        {
            this.m_palPlusDriver.Services.GetSchedulerService().SetMethodParameters(methodName, parameterCollection);
        }

        /// <summary>
        /// The user-control data is saved into the driver first, and all methods are then exported,
        /// so ExportedMethods reflects the save.
        /// </summary>
        public void Save(UserControlDataPacket userControlDataPacket)
        {
            this.m_palPlusDriver.Services.GetConfigurationService().UserControls.SaveUserControlData(userControlDataPacket);
            var exchangeDataPackage = this.m_palPlusDriver.Services.GetSchedulerService().ExportMethods();
            m_methodData.ExportedMethods = this.XmlDocument2String(exchangeDataPackage.ToXml());
        }

        public UserControlDataPacket GetMethodEditorConfigurationPacket(string methodName)
        {
            return this.m_palPlusDriver.Services.GetConfigurationService().UserControls.GetMethodEditorConfigurationPacket(methodName);
        }

        public UserControlDataPacket GetTrayConfigurationPacket()
        {
            return this.m_palPlusDriver.Services.GetConfigurationService().UserControls.GetTrayConfigurationPacket();
        }

        /// <summary>
        /// Loads a script into the live driver and returns the name the scheduler reports. With the
        /// flag set, the script is also recorded under the resource name "Custom" and the methods
        /// are re-exported, so the script survives when the method data is saved and reloaded.
        /// </summary>
        public string LoadMethodOrScript(string methodScript, bool save_in_LcTriPlusII2017MethodData_ExportedMethods)
        {                        
            string name = null;
            var methodScriptBytes = System.Text.Encoding.UTF8.GetBytes(methodScript);
            using (var memoryContainingMethodScript = new MemoryStream(methodScriptBytes))
            {
                name = this.m_palPlusDriver.Services.GetSchedulerService().LoadMethodOrScript(memoryContainingMethodScript);
            }

            if (save_in_LcTriPlusII2017MethodData_ExportedMethods)
            {
                m_methodData.MethodScriptsResourceNames.Add("Custom");
                m_methodData.MethodScripts.Add(methodScript);
                m_methodData.MethodNames.Add(name);
                var exportedMethodsDataPackage = m_palPlusDriver.Services.GetSchedulerService().ExportMethods();
                m_methodData.ExportedMethods = this.XmlDocument2String(exportedMethodsDataPackage.ToXml());
            }
            return name;
        }

        /// <summary>
        /// Writing through a StringWriter means any XML declaration carries the writer's UTF-16
        /// encoding.
        /// </summary>
        private string XmlDocument2String(System.Xml.XmlDocument xmlDocument)
        {
            string result = null;
            using (StringWriter stringWriter = new StringWriter())
            {
                xmlDocument.Save(stringWriter);
                result = stringWriter.ToString();
            }
            return result;
        }

        /// <summary>
        /// Parses XML text in memory; malformed text makes Load throw XmlException.
        /// </summary>
        private System.Xml.XmlDocument String2XmlDocument(string xml)
        {
            System.Xml.XmlDocument result = null;
            using (StringReader stream = new StringReader(xml))
            {
                System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                xmlDocument.Load(stream);
                result = xmlDocument;
            }
            return result;
        }

        /// <summary>
        /// Repeated calls are harmless because the field is nulled. After disposal, the other
        /// members throw NullReferenceException when they reach the driver.
        /// </summary>
        public void Dispose()
        {
            if (m_palPlusDriver != null)
            {
                m_palPlusDriver.Dispose();
                m_palPlusDriver = null;
            }
        }
    }
}
