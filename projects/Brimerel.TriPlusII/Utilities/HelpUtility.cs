/*
 * Opens topics of a compiled HTML help file for instrument-method pages, choosing the topic from a
 * method name. Two static dictionaries, built on first use, map method names to topic ids: one for
 * parameter setup pages and one for description pages. Open_WithMethodName resolves the name
 * against one of them, with fallback topics. OpenHelp then locates the help file next to the
 * executing assembly and shows the topic by its numeric id. Lookups use exact, case-sensitive
 * string matching.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// File name of the help file; OpenHelp joins it to the directory of the executing assembly.
    /// </summary>
    public class HelpFiles
    {
        public const string BrimerelLCTriPlusRSH_HelpFile = "BrimerelLCTriPlusRSH.chm";
    }

    public class HelpUtility
    {
        /// <summary>
        /// Both maps stay null until their getter first runs, then are kept in these static fields
        /// and reused.
        /// </summary>
        static Dictionary<string, HelpTopicIDs> from_MethodName_To_ParametersSetupPageHelpTopicId;
        static Dictionary<string, HelpTopicIDs> from_MethodName_To_DescriptionPageTopicId;

        /// <summary>
        /// To open Method Setup help topic given Method Name (with the conversions of Method name to Method Id)
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="methodName"></param>
        public static void Open_MethodDescriptionHelp_WithMethodName(Control ctrl, string methodName)
        {
            // Both fallbacks are HelpTopicIDs.None, so a missing, empty or unmapped name opens
            // that topic value; for instance "LCMS Fast Injection" appears only in the parameters
            // map and lands on None here.
            Open_WithMethodName(ctrl, methodName,
                Get_From_MethodName_To_DescriptionPageTopicId(),
                HelpTopicIDs.None, HelpTopicIDs.None);
        }

        /// <summary>
        /// To open Parameters Setup help topic given Method Name (with the conversions of Method name to Method Id)
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="methodName"></param>
        public static void Open_MethodParametersSetupPage_WithMethodName(Control ctrl, string methodName)
        {
            // Here an unmapped name and a null or empty name both fall back to the general
            // instrument method settings topic.
            Open_WithMethodName(ctrl, methodName,
                Get_From_MethodName_To_ParametersSetupPageHelpTopicId(),
                HelpTopicIDs.IDH_InstMetPage_Parameters_InstrumentMethodSettings,//if method name is not found in the Map list
                HelpTopicIDs.IDH_InstMetPage_Parameters_InstrumentMethodSettings);//if methodname is null or empty
        }

        static void Open_WithMethodName(Control ctrl, string methodName,
            Dictionary<string, HelpTopicIDs> dictionary,
            HelpTopicIDs topicId_ifMethodname_not_found,
            HelpTopicIDs topicId_IfMethodnameNull)
        {
            // Starts from the null-or-empty fallback. A non-empty name replaces it with either the
            // mapped topic or the not-found fallback.
            HelpTopicIDs theHelpId = topicId_IfMethodnameNull;
            if (string.IsNullOrEmpty(methodName) == false)
            {
                if (dictionary.ContainsKey(methodName))
                {
                    theHelpId = dictionary[methodName];
                }
                else
                {
                    theHelpId = topicId_ifMethodname_not_found;
                }
            }
            OpenHelp(ctrl, theHelpId);
        }

        static Dictionary<string, HelpTopicIDs> Get_From_MethodName_To_ParametersSetupPageHelpTopicId()
        {
            // The first call fills the map, and later calls return the same instance.
            if (from_MethodName_To_ParametersSetupPageHelpTopicId == null)
            {
                from_MethodName_To_ParametersSetupPageHelpTopicId = new Dictionary<string, HelpTopicIDs>();

                // Each setup page is registered under two spellings of the method name, a display
                // form and an underscore form, both pointing at the same topic. Keys must stay
                // distinct, since Dictionary.Add throws ArgumentException on a duplicate and the
                // map would then fail on first use.
                from_MethodName_To_ParametersSetupPageHelpTopicId.Add("LCMS Fast Injection", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_CVD_ParametersSetup_Page);
                from_MethodName_To_ParametersSetupPageHelpTopicId.Add("LCMS_Fast_CVD_3_2_0", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_CVD_ParametersSetup_Page);

                from_MethodName_To_ParametersSetupPageHelpTopicId.Add("LCMS Fast Sandwich Injection", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_Sandwich_ParametersSetup_Page);
                from_MethodName_To_ParametersSetupPageHelpTopicId.Add("LCMS_Fast_Sandwich_Injection_F24V03", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_Sandwich_ParametersSetup_Page);

                from_MethodName_To_ParametersSetupPageHelpTopicId.Add("LCMS Standard Injection", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_Standard_ParametersSetup_Page);
                from_MethodName_To_ParametersSetupPageHelpTopicId.Add("LCMS_Standard", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_Standard_ParametersSetup_Page);

                from_MethodName_To_ParametersSetupPageHelpTopicId.Add("LC Standard Injection", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_UniversalLiquidSyringeTool_Standard_ParametersSetup_Page);
                from_MethodName_To_ParametersSetupPageHelpTopicId.Add("LC_Standard_Injection_F24V09", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_UniversalLiquidSyringeTool_Standard_ParametersSetup_Page);

                // The two Online-SPE spellings differ in wording rather than separators, and both
                // lead to the same page.
                from_MethodName_To_ParametersSetupPageHelpTopicId.Add("Online-SPE Injection - EQuan", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_UniversalLiquidSyringeTool_OnlineSPE_ParametersSetup_Page);
                from_MethodName_To_ParametersSetupPageHelpTopicId.Add("Online-SPE Injection EQuan - Rev2", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_UniversalLiquidSyringeTool_OnlineSPE_ParametersSetup_Page);
            }
            return from_MethodName_To_ParametersSetupPageHelpTopicId;
        }

        static Dictionary<string, HelpTopicIDs> Get_From_MethodName_To_DescriptionPageTopicId()
        {
            if (from_MethodName_To_DescriptionPageTopicId == null)
            {
                from_MethodName_To_DescriptionPageTopicId = new Dictionary<string, HelpTopicIDs>();

                // Only one spelling per method is listed for description pages, mostly the
                // underscore form; names not listed here get the caller's fallback.
                from_MethodName_To_DescriptionPageTopicId.Add("LCMS_Fast_CVD_3_2_0", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_CVD_Description_Page);
                from_MethodName_To_DescriptionPageTopicId.Add("LCMS_Fast_Sandwich_Injection_F24V03", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_Sandwich_Description_Page);
                from_MethodName_To_DescriptionPageTopicId.Add("LCMS_Standard", HelpTopicIDs.IDH_LCMS_Standard_Injection_Description_Page);
                from_MethodName_To_DescriptionPageTopicId.Add("LC_Standard_Injection_F24V09", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_UniversalLiquidSyringeTool_Standard_Description_Page);
                from_MethodName_To_DescriptionPageTopicId.Add("Online-SPE Injection EQuan - Rev2", HelpTopicIDs.IDH_InstMetPage_LCBrimerelTriPlusRSH_UniversalLiquidSyringeTool_OnlineSPE_Description_Page);
            }
            return from_MethodName_To_DescriptionPageTopicId;
        }

        /// <summary>
        /// Open the help topic given the help Id
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="helpTopicId"></param>
        public static void OpenHelp(Control ctrl, HelpTopicIDs helpTopicId)
        {
            // The help file is looked up beside the assembly containing this code, not beside the
            // process executable.
            string executable = Assembly.GetExecutingAssembly().Location;
            string directory = Path.GetDirectoryName(executable);
            string helpFileNamePath = Path.Combine(directory, HelpFiles.BrimerelLCTriPlusRSH_HelpFile);

            // When the assembly sits under the V2 driver folder, the path is redirected to the
            // matching V1 folder and the help file is read from there; other paths pass through
            // unchanged.
            helpFileNamePath = helpFileNamePath.Replace(@"DDK\V2\Drivers\Brimerel\LCTriPlusRSH", @"DDK\V1\Drivers\Brimerel\LCTriPlusRSH");

            StringBuilder url = new StringBuilder();
            url.Append("url (HelpFileName): " + helpFileNamePath);
            url.AppendLine();
            url.AppendLine();
            url.Append(string.Format("helpTopicId: {0}", helpTopicId));

            // If the file is missing, nothing is shown to the user; the only trace is the log
            // message.
            if (File.Exists(helpFileNamePath))
            {
                LogUtility.LogMessage(string.Format("OnHelpRequested::ShowHelp - helpTopicId: {0}, helpFileNamePath: {1}", helpTopicId, helpFileNamePath));
                // HelpNavigator.TopicId takes the topic as a string, so the enum's integer value
                // is converted with ToString.
                Help.ShowHelp(ctrl, helpFileNamePath, HelpNavigator.TopicId, ((int)helpTopicId).ToString());
            }
            else
            {
                LogUtility.LogMessage("OnHelpRequested::ShowHelp - HelpFileNOTExisted, helpFileNamePath: " + helpFileNamePath);
            }
        }
    }
}
