using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Xml;
using NLog;
using ConfigurationSection = System.Configuration.ClientSettingsSection;

namespace Telbezo.Palplus.Base
{
    /// <summary>Provides access to the configuration file
    /// (Startup.config).</summary>
    public static class ConfigurationManager
    {    
        private static readonly Dictionary<string, Type> sectionHandlers;
        private static readonly Dictionary<string, object> sections;
        private static readonly NameValueCollection appSettings;
        private static readonly Dictionary<string, Guid> editionAccess;
        private static readonly Logger logger;
        private static readonly string configFile;

        public static NameValueCollection AppSettings
        {
            get
            {
                return appSettings;
            }
        }

        public static Dictionary<string, Guid> EditionAccess
        {
            get { return editionAccess; }
        }

        /// <summary>Initializes static members of the type.</summary>
        static ConfigurationManager()
        {
            sectionHandlers = new Dictionary<string, Type>();
            sections = new Dictionary<string, object>();
            appSettings = new NameValueCollection();
            editionAccess = new Dictionary<string, Guid>();
            logger = LogManager.GetLogger(typeof(ConfigurationManager).FullName);
            // The base settings file is required; a missing file makes the static constructor
            // throw, so every later use of this type fails with TypeInitializationException.
            configFile = AppEnvironment.BasePath + "\\Startup.config";
            if (!File.Exists(configFile))
            {
                throw new FileNotFoundException(string.Format(CultureInfo.InvariantCulture, "Configuration file ({0}) could not be found.", configFile));
            }
           
            // Support for ApplicationSettingGroup
            sectionHandlers.Add("System.Configuration.ClientSettingsSection", typeof(ConfigurationSection));

            // Base file loads first without override; the root file then replaces keys it defines.
            LoadSettingsFile(configFile, false);
            string appConfig = Path.Combine(AppEnvironment.RootPath, "Startup.config");
            if (File.Exists(appConfig))
            {
                LoadSettingsFile(appConfig, true);
            }
        }


        /// <summary>
        /// Loads the configuration file
        /// </summary>
        /// <param name="path">Path to configuration file.</param>
        /// <param name="overrideValues">Value indicating whether values loaded in this call 
        /// override previously loaded values.  If false, values in this call are only consulted</param>
        private static void LoadSettingsFile(string path, bool overrideValues)
        {
            var settings = new Dictionary<string, string>();
            var settingsNode = new XmlDocument();
            // External entities and DTDs are not resolved while reading the settings XML.
            settingsNode.XmlResolver = null;
            settingsNode.Load(path);

            foreach (XmlNode keyValue in settingsNode.SelectNodes("/configuration/appSettings/add"))
            {
                string key = keyValue.Attributes["key"].Value;
                string value = keyValue.Attributes["value"].Value;

                // The settings dictionary is local to one file, so the first occurrence of a key
                // in the overriding file removes the earlier value and later duplicates in that
                // file are appended.
                if (overrideValues && !settings.ContainsKey(key))
                {
                    // Only remove if the value has not yet been overridden 
                    settings.Add(key, value);
                    AppSettings.Remove(key);
                }

                // NameValueCollection.Add keeps earlier values under the same key, so duplicates
                // in the base file read back as a comma-joined string.
                AppSettings.Add(key, value);
            }

            foreach (XmlNode keyValue in settingsNode.SelectNodes("/configuration/editionAccess/grant"))
            {
                string key = keyValue.Attributes["edition"].Value;
                string value = keyValue.Attributes["value"].Value;

                // App setting and edition keys share this dictionary, so an edition name equal to
                // an app setting key in the same file skips the override removal.
                if (overrideValues && !settings.ContainsKey(key))
                {
                    // Only remove if the value has not yet been overridden 
                    logger.Debug("LoadEditions Override " + key);
                    settings.Add(key, value);
                    EditionAccess.Remove(key);
                }
                try
                {
                    logger.Debug("LoadEditions Add " + key);
                    // A duplicate edition key throws here and is logged as invalid, so the first
                    // grant wins unless removed above.
                    EditionAccess.Add(key, new Guid(value));
                }
                catch (Exception error)
                {
                    // A value that is not a GUID is logged and skipped; loading continues.
                    logger.Error("Invalid Edition Access definition: key={0} value={1} Message={2}", key, value, error.Message);
                }
            }

            foreach (XmlNode sectionRegistration in settingsNode.SelectNodes("/configuration/configSections/*"))
            {
                if (sectionRegistration.Name == "section")
                {
                    LoadConfigSection(null, sectionRegistration);
                }
                else if (sectionRegistration.Name == "sectionGroup")
                {
                    foreach (XmlNode subSection in sectionRegistration.ChildNodes)
                    {
                        if (subSection.Name == "section")
                        {
                            // Sections inside a group are registered as "group/name", matching the
                            // XML path used to find their content.
                            LoadConfigSection(sectionRegistration.Attributes["name"].Value, subSection);
                        }
                    }
                }
            }
        }


        private static void LoadConfigSection(string parentName, XmlNode sectionDefinitionNode)
        {
            string name = sectionDefinitionNode.Attributes["name"].Value;
            string typeName = sectionDefinitionNode.Attributes["type"].Value;
            string sectionName = (parentName == null) ? name : parentName + "/" + name;
            try
            {
                Type type;
                // Handlers are cached by the type name as registered, so a later lookup by the
                // same string skips reflection.
                sectionHandlers.TryGetValue(typeName, out type);
                if (type == null)
                {
                    type = Type.GetType(typeName);
                    if (type != null)
                    {
                        sectionHandlers[typeName] = type;
                    }
                }
                if (type != null)
                {
                    // A type that does not implement IConfigurationSectionHandler is silently
                    // ignored.
                    var section = Activator.CreateInstance(type) as IConfigurationSectionHandler;
                    if (section != null)
                    {
                        // The section content is looked up in the same document that registered
                        // it.
                        XmlNode configNode = sectionDefinitionNode.OwnerDocument.SelectSingleNode("/configuration/" + sectionName);
                        if (configNode != null)
                        {
                            object parsedConfig = section.Create(null, null, configNode);
                            // Put replaces an earlier section of the same name, so the overriding
                            // file's section wins.
                            sections.Put(sectionName, parsedConfig);
                        }
                    }
                }
                else
                {
                    logger.Warn(string.Format("Unable to instanciate the custom configuration section handler '{0}'", typeName));
                }
            }
            catch (Exception error)
            {
                logger.ErrorException("Cannot load custom configuration section handler.", error);
            }
        }

        /// <summary>Gets custom configuration section content.</summary>
        /// <remarks>
        /// Although the Microsoft Configuration Manager supports custom schemas it does not support PAL+ defined schemas.  This
        /// method will allow schemas to be defined by PAL Base Components without specifying a proper schema for the Microsoft
        /// Configuration Manager. 
        /// </remarks>
        /// <param name="sectionName">Section name.</param>
        /// <returns>Section if found; otherwise null.</returns>
        public static object GetSection(string sectionName)
        {
            // Returns null for unknown names.
            sections.TryGetValue(sectionName, out object value);
            return value;
        }

        /// <summary>
        /// Saves modified configuration to the startup.config file.  This may cause unpredictable results because the
        /// application typically caches configuration values.  Use with caution, only during when the application
        /// in configuration mode or other modes where the configuration is not edited very often.
        /// </summary>
        public static void Save()
        {
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            // Only the base file is rewritten; values loaded from the root override file are
            // written into it too.
            doc.Load(configFile);
            XmlNode node;


            //Save appSettings
            node = doc.SelectSingleNode("/configuration/appSettings");
            if (node != null)
            {
                // RemoveAll also drops attributes and comments on the appSettings node.
                node.RemoveAll();
                foreach (string k in AppSettings.AllKeys)
                {
                    XmlElement newNode = doc.CreateElement("add");
                    XmlAttribute keyAtt = doc.CreateAttribute("key");
                    keyAtt.Value = k;
                    XmlAttribute valAtt = doc.CreateAttribute("value");
                    // Multi-valued keys are written as one comma-joined value.
                    valAtt.Value = AppSettings[k];
                    newNode.Attributes.Append(keyAtt);
                    newNode.Attributes.Append(valAtt);
                    node.AppendChild(newNode);
                }
            }
            
            doc.Save(configFile);
        }
    }
}
