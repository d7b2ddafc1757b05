using System;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Scheduler.JobExecution;
using System.Xml.Serialization;

namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    /// <summary>
    /// Settings for the terminal, read from the "TerminalSettings" configuration section. Elements
    /// missing from the XML keep the instances the constructor creates.
    /// </summary>
    public class TerminalSettings
    {
        /// <summary>
        /// Cached on the first read of Instance and never reset, so later changes to the section
        /// are not picked up.
        /// </summary>
        private static TerminalSettings instance;

        private TerminalSettings()
        {
            MainScreen = new MainScreenConfig();
            KnobSpeed = new KnobParameters();
            ScreenConfiguration = new ScreenConfigurationParameters();
        }

        /// <summary>
        /// Yields default settings. Used when the section is absent and when the handler cannot
        /// deserialize it.
        /// </summary>
        internal static TerminalSettings Create()
        {
            return new TerminalSettings();
        }

        public static TerminalSettings Instance
        {
            get 
            {
                if (instance == null)
                {
                    // A null section falls back to defaults, so Instance never returns null.
                    instance = (TerminalSettings)ConfigurationManager.GetSection("TerminalSettings") ??
                               Create();
                }
                return instance;
            }
        }

        /// <summary>
        /// Determines whether the workflow with the given workflow name is available or not.
        /// If the name is not listed, it is not available.
        /// </summary>
        /// <param name="workflowName"></param>
        /// <returns></returns>
        public bool IsWorkflowAvailable(string workflowName)
        {
            // A missing ConditionalWorkflows element leaves the array null, and then every
            // workflow is unavailable. Names match case-sensitively, and when a name is listed
            // twice the first entry decides.
            if (MainScreen.ConditionalWorkflows != null)
            {
                var conditionalWorkflow = MainScreen.ConditionalWorkflows.FirstOrDefault(workflow => workflow.WorkflowName == workflowName);
                if (conditionalWorkflow != null && conditionalWorkflow.Available)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether given task is available or not.
        /// If the name is not listed, the task is not available.
        /// </summary>
        /// <param name="taskName"></param>
        /// <returns></returns>
        public bool IsTaskAvailable(string taskName)
        {
            // Same rules as IsWorkflowAvailable: a null array, an unlisted name or an entry
            // without available="true" all yield false. When a name is listed twice, the first
            // entry decides.
            if (MainScreen.ConditionalTasks != null)
            {
                var conditionalTask = MainScreen.ConditionalTasks.FirstOrDefault(task => task.TaskName == taskName);
                if (conditionalTask != null && conditionalTask.Available)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Exposes the XML serializer.
        /// </summary>
        public static readonly System.Xml.Serialization.XmlSerializer XmlSerializer =
            XmlSerialization.GetXmlSerializer<TerminalSettings>();

        /// <summary>
        /// These properties carry no XmlAttribute, so they map to child elements named after the
        /// property.
        /// </summary>
        public MainScreenConfig MainScreen { get; set; }
        public KnobParameters KnobSpeed { get; set; }
        public ScreenConfigurationParameters ScreenConfiguration { get; set; }

        public class ScreenConfigurationParameters
        {
            public ScreenConfigurationParameters()
            {
                EnableDebuging = false;
                ShowCopyright = false;
            }

            /// <summary>
            /// Enable debug
            /// </summary>
            [XmlAttribute("enableDebuging")]
            public bool EnableDebuging { get; set; }

            /// <summary>
            /// Set True => Copy-right mode visible
            /// </summary>
            [XmlAttribute("showCopyright")]
            public bool ShowCopyright { get; set; }
        }

        public class MainScreenConfig
        {
            public MainScreenConfig()
            {
                // 15000 ms gives one machine data update every 15 seconds when the attribute is
                // omitted.
                UpdateInterval = 15000;
                // An empty array rather than null, so callers can enumerate the entries without a
                // null check when none are configured.
                ModuleEntries = new ModuleEntry[0];
            }

            /// <summary>
            /// The interval between updates of the machine data in milliseconds.
            /// </summary>
            /// <remarks>Do not specify too small values. This might stop the update.</remarks>
            [XmlAttribute("updateInterval")]
            public int UpdateInterval { get; set; }

            /// <summary>
            /// Enable the script execution at terminal side.
            /// </summary>
            [XmlAttribute("enableLocalScripts")]
            public bool EnableLocalScripts { get; set; }

            /// <summary>
            /// Set True => enable the "Change Syringe" workflow
            /// </summary>
            [XmlAttribute("menuChangeSyringeAvailable")]
            public bool MenuChangeSyringeAvailable { get; set; }

            /// <summary>
            /// Serialized as a ModuleEntries element with one ModuleEntry child per entry, the
            /// default array mapping of XmlSerializer.
            /// </summary>
            public ModuleEntry[] ModuleEntries { get; set; }

            /// <summary>
            /// No default array here: this stays null when the element is omitted, and
            /// IsWorkflowAvailable handles that case.
            /// </summary>
            public ConditionalWorkflow[] ConditionalWorkflows { get; set; }

            public ConditionalTask[] ConditionalTasks { get; set; }

        }

        /// <summary>
        /// Definition of a module entry on the main screen.
        /// </summary>
        public class ModuleEntry
        {
            public ModuleEntry()
            {
                // Null means the entry has no query address until the attribute is given.
                QueryAddress = null;
                Recursive = false;
                Parameters = new ParameterEntry[0];
            }
            
            /// <summary>
            /// Defines the address of the module to be queried from the middleware.
            /// </summary>
            /// <example>
            /// object://app/experiments/main (queryAddress="app/experiments/main")
            /// </example>
            [XmlAttribute("queryAddress")]
            public string QueryAddress { get; set; }
            
            /// <summary>
            /// Defines the parameters that will be queried (named parameters)
            /// </summary>
            public ParameterEntry[] Parameters { get; set; }

            /// <summary>
            /// Determines whether the child modules or object should be
            /// requested by the terminal.
            /// </summary>
            [XmlAttribute("recursive")]
            public bool Recursive { get; set; }

            /// <summary>
            /// Hardware read directly above machine object
            /// </summary>
            [Obsolete("Taken directly from MachineObjectDescription now!")]
            [XmlAttribute("hardwareRead")]
            public bool HardwareRead { get; set; }

            [XmlAttribute("title")]
            public string Title { get; set; }

            [XmlAttribute("description")]
            public string Description { get; set; }

            [XmlAttribute("location")]
            public string Location { get; set; }

			/// <summary>
			/// Kept as raw text and not parsed here.
			/// </summary>
			[XmlAttribute("wearLevel")]
			public string WearLevel { get; set; }
        }

        public class ConditionalWorkflow
        {
            private string workflowName;
            private bool   available;

            public ConditionalWorkflow()
            {
                // An empty default means an entry without a workflowName attribute is never
                // matched by a null name, since null and "" differ under ==.
                this.workflowName = String.Empty;
                // Entries without an available attribute count as unavailable.
                this.available = false;
            }

            /// <summary>
            /// Defines the name of the workflow
            /// </summary>
            /// <example>
            /// name="ActivateWorkstation"
            /// </example>
            [XmlAttribute("workflowName")]
            public string WorkflowName
            {
                get { return this.workflowName; }
                set { this.workflowName = value; }
            }

            /// <summary>
            /// Defines the availability of the workflow
            /// </summary>
            [XmlAttribute("available")]
            public bool Available
            {
                get { return this.available; }
                set { this.available = value; }
            }
        }

        public class ConditionalTask
        {
            private string taskName;
            private bool   available;

            public ConditionalTask()
            {
                // An empty default means an entry without a taskName attribute is never matched by
                // a null name.
                this.taskName = String.Empty;
                // Entries without an available attribute count as unavailable.
                this.available = false;
            }

            /// <summary>
            /// Defines the task name.
            /// </summary>
            [XmlAttribute("taskName")]
            public string TaskName
            {
                get { return this.taskName; }
                set { this.taskName = value; }
            }

            /// <summary>
            /// Defines the task availability
            /// </summary>
            [XmlAttribute("available")]
            public bool Available
            {
                get { return this.available; }
                set { this.available = value; }
            }
        }

        /// <summary>
        /// Definition of the module parameter
        /// </summary>
        public class ParameterEntry
        {
            public ParameterEntry()
            {
                Name = string.Empty;
            }

            /// <summary>
            /// The name of the parameter that should be requested from middleware module
            /// </summary>
            /// <example>
            /// <![CDATA[
            /// <parameter name="ParameterName"/>
            /// ]]>
            /// </example>
            [XmlAttribute("name")]
            public string Name { get; set; }
        }

        /// <summary>
        /// Defines the knob speed parameters
        /// </summary>
        public class KnobParameters
        {
            /// <summary>
            /// Defines the knob parameters default values
            /// </summary>
            public KnobParameters()
            {
                // These properties have no XmlAttribute and are read as child elements. Each one
                // that is omitted keeps its default from here.
                KnobUpdateInterval = 100;
                ConstantFactorSpeedRange1 = 1;
                MaxFactorSpeedRange2 = 100;
                MaxTimeSpeedRange3 = 20;
                MinTimeSpeedRange3 = 2;
                MaxFactorSlowModeSpeedRange2 = 3;
                MaxFactorSlowModeSpeedRange3 = 20;
            }

            /// <summary>
            /// Defines the interval of updating knob position
            /// </summary>
            public double KnobUpdateInterval { get; set; }

            /// <summary>
            ///  Defines what speed shall be used in the range of 0 to the range between low and max
            /// </summary>
            public double ConstantFactorSpeedRange1 { get; set; }

            /// <summary>
            /// Factor of speed in the range of between low and max
            /// </summary>
            public double MaxFactorSpeedRange2 { get; set; }

            /// <summary>
            /// Defines at the end of the value range the minimum time a second needs
            /// </summary>
            public double MaxTimeSpeedRange3 { get; set; }

            /// <summary>
            /// Defines at the end of the value range the maximum time a second needs
            /// </summary>
            public double MinTimeSpeedRange3 { get; set; }

            /// <summary>
            /// INCUBATOR_POSITIONER: Defines the multiplier for reducing velocity of Incubator_Positioner
            /// </summary>
            public double MaxFactorSlowModeSpeedRange2 { get; set; }

            /// <summary>
            /// INCUBATOR_POSITIONER: Defines the multiplier for reducing acceleration of Incubator_Positioner
            /// </summary>
            public double MaxFactorSlowModeSpeedRange3 { get; set; }
        }
    }
}
