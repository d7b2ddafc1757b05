/*
 * Code-behind for an about window that supplies bindable strings for the title, the version, the
 * robot version and a version-mismatch warning. The title and version come from attributes on the
 * executing assembly. When the attribute value is empty, they fall back to XPath lookups in the
 * XML document of the "aboutProvider" resource. Reading WarningMessage compares the leading
 * numeric parts of the robot version with the application version. On a mismatch it sets
 * WarningIsShown and the message, so WarningIsShown only turns true once WarningMessage has been
 * read after RobotVersion was set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Xml;


namespace Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop
{
    /// <summary>
    /// Interaction logic for AboutBox.xaml
    /// </summary>
    public partial class AboutBox
    {
        private XmlDocument xmlDoc;

        private const string propertyNameTitle = "Title";
        private const string propertyNameInformationalVersion = "InformationalVersion";
        private const string xPathRoot = "ApplicationInfo/";
        private const string xPathTitle = xPathRoot + propertyNameTitle;
        private const string xPathVersion = xPathRoot + "Version";

        private string _robotVersion = string.Empty;
        private string _warningMessage = string.Empty;

        private bool _warningIsShown;

        protected AboutBox() 
        {
            InitializeComponent();
            SourceInitialized += WindowHelper.RemoveIcon;
        }

        public AboutBox(Window parent)
            : this()
        {
            Owner = parent;
        }

        public string ProductTitle
        {
            get
            {
                // The title is "About " followed by the Title of AssemblyTitleAttribute, or by the
                // ApplicationInfo/Title node of the resource XML.
                var title = "About " + CalculatePropertyValue<AssemblyTitleAttribute>(propertyNameTitle, xPathTitle);
                if (string.IsNullOrEmpty(title))
                {
                    title = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
                }
                return title;
            }
        }

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        public string Version
        {
            // Uses AssemblyInformationalVersionAttribute, and falls back to the
            // ApplicationInfo/Version node.
            get { return CalculatePropertyValue<AssemblyInformationalVersionAttribute>(propertyNameInformationalVersion, xPathVersion); }
        }

        public string RobotVersion
        {
            // A null, empty or whitespace-only robot version is shown as "Not connected."
            get { if (_robotVersion == null || string.IsNullOrEmpty(_robotVersion.Trim()))
            {
                return "Not connected.";
            }
            return string.Format("{0}", _robotVersion); }
            set { _robotVersion = value; }
        }

        public string WarningMessage
        {
            get
            {
                // The comparison runs on every read. It can only set the warning, never clear it.
                CheckVersions();
                return _warningMessage;
            }
            set { _warningMessage = value; }
        }

        public bool WarningIsShown
        {
            get
            {
                return _warningIsShown;
            }
            set { _warningIsShown = value; }
        }

        /// <summary>
        /// Compares position by position, only up to the shorter of the two lists. For example,
        /// robot "2.1.5" against application "2.1" compares only 2 and 1 and gives no warning,
        /// while "2.2" against "2.1.7" differs at the second position and sets the warning. This
        /// uses the raw _robotVersion field, so the "Not connected." text is never parsed.
        /// </summary>
        private void CheckVersions()
        {
            var robotVersionAsArray = StringVersionToInts(_robotVersion);
            var  gripperViewVersionAsArray = StringVersionToInts(Version);
            var versionLength = Math.Min(robotVersionAsArray.Count, gripperViewVersionAsArray.Count);

            for (var i =0; i < versionLength; i++ )
            {
                if (robotVersionAsArray[i] != gripperViewVersionAsArray[i])
                {
                    SetShowWarning();
                    return;
                }
            }
        }

        private void SetShowWarning()
        {
            WarningIsShown = true;
            WarningMessage = "Warning: Version mismatch.";
        }

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        private string CalculatePropertyValue<T>(string propertyName, string xpathQuery)
        {
            var value = string.Empty;
            var attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            if (attributes.Length != 0)
            {
                var attribute = (T)attributes[0];
                var prop = attribute.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
                if (prop != null)
                {
                    value = prop.GetValue(attributes[0], null) as string;
                }
            }
            if (value == string.Empty)
            {
                value = GetLogicalResourceString(xpathQuery);
            }
            return value;
        }

        /// <summary>
        /// The document is cached once it is found. While the resource is missing, the lookup is
        /// repeated on every access.
        /// </summary>
        protected virtual XmlDocument ResourceXmlDocument
        {
            get
            {
                if (xmlDoc == null)
                {
                    var prov = TryFindResource("aboutProvider") as XmlDataProvider;
                    if (prov != null)
                    {
                        xmlDoc = prov.Document;
                    }
                }
                return xmlDoc;
            }

        }

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        protected virtual string GetLogicalResourceString(string xpathQuery)
        {
            var value = string.Empty;
            var xmlDoc = ResourceXmlDocument;
            if (xmlDoc != null)
            {
                var selectSingleNode = xmlDoc.SelectSingleNode(xpathQuery);
                if (selectSingleNode != null)
                {
                    if (selectSingleNode is XmlAttribute)
                    {
                        value = selectSingleNode.Value;
                    }
                    else
                    {
                        value = selectSingleNode.InnerText;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Splits on '.' and parses each part as an int. A part that fails is retried with only its
        /// first space-separated word. For example, "3.4.1 beta" gives 3, 4, 1. A part such as
        /// "0-rc" fails both tries and is dropped, which moves every later number one position
        /// forward.
        /// </summary>
        private List<int> StringVersionToInts(string versionString)
        {
            if (versionString == null)
            {
                return new List<int>();
            }

            var numbers = new List<int>();
            foreach (var part in versionString.Split('.'))
            {
                int number;
                if (int.TryParse(part, out number))
                {
                    numbers.Add(number);
                }
                else
                {
                    var firstWord = part.Split(' ').FirstOrDefault();
                    if (firstWord != null && int.TryParse(firstWord, out number))
                    {
                        numbers.Add(number);
                    }
                }
            }
            return numbers;
        }

    }
}
