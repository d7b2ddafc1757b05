using System;
using System.IO;
using System.Xml;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.Utilities;
using DataSystemHost;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.DDK.Implementation;
using TriPlusII.CmDDK.Common;
using Xunit;

namespace Brimerel.TriPlusII.Tests
{
    /// <summary>The rules the jobs rest on: the requests between the configuration plug-in and the driver, the edition check, the configuration's XML.</summary>
    public class RuleTests
    {
        private static string Request(ConfigDriverExchange exchange, SendReceiveCmdValue.CmdType type, string data)
        {
            string answer = "";
            exchange.SendReceiveEx(new SendReceiveCmdValue { Type = (int)type, Data = data }.ToString(), ref answer);
            return answer;
        }

        private static string DataInfo(string configuration)
        {
            var document = new XmlDocument();
            document.LoadXml(configuration);
            return document.SelectSingleNode("/Configuration/Driver/Device/Parameter[@name=\"DataInfo\"]").InnerText;
        }

        [Fact]
        public void TheDriverAnswersThePluginsRequestsByTheirNumbersAndRefusesTheRobotsEdition()
        {
            using (new Robot())
            {
                Program.CreateRegistryKeys();
                var driver = (IDriver)Activator.CreateInstance(Program.FindPlugin(typeof(IDriver)));
                string dataInfo = DataInfo(Program.Configure(driver.Configuration, 64000));
                var exchange = new ConfigDriverExchange(null, (IDriverSendReceive)driver, new DriverKit(TextWriter.Null));

                // The plug-in's names are the driver's numbers: CheckAvailibility is CHECK_AVAILABILITY_TRIPLUS_RSH.
                string[] availability = Request(exchange, SendReceiveCmdValue.CmdType.CheckAvailibility, dataInfo).Split(';');
                Assert.Equal(CheckAvailabilityResult.WrongAutosamplerEdition, (CheckAvailabilityResult)Enum.Parse(typeof(CheckAvailabilityResult), availability[0]));
                Assert.Contains("Brimerel Edition or BrimerelLC Edition", availability[1]);
                Assert.Equal("false", Request(exchange, SendReceiveCmdValue.CmdType.CHECK_AVAILABILITY, dataInfo));
                Assert.Equal(Environment.MachineName, Request(exchange, SendReceiveCmdValue.CmdType.GetServerName, ""));
                var settings = (ConfigurationSettingsValue)ValueObjectBase.Deserialize(typeof(ConfigurationSettingsValue), Request(exchange, SendReceiveCmdValue.CmdType.GetInstSettings, dataInfo));
                Assert.Equal(ConfigurationSettingsValue.MaxVial_Default, settings.MaxVial);
                Assert.Equal("", Request(exchange, SendReceiveCmdValue.CmdType.Save, ""));
                Request(exchange, SendReceiveCmdValue.CmdType.CLEANUP_SERVICES, "");
            }
        }

        [Fact]
        public void TheConfigurationKeepsItsDataFromThePluginToTheDriver()
        {
            // The driver is made also where its debugger key is missing.
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Brimerel\\Chromeleon", false);
            var driver = (IDriver)Activator.CreateInstance(Program.FindPlugin(typeof(IDriver)));
            var plugin = (IConfigurationPlugin)Activator.CreateInstance(Program.FindPlugin(typeof(IConfigurationPlugin)));
            var document = new XmlDocument();
            document.LoadXml(driver.Configuration);
            XmlNode node = document.SelectSingleNode("/Configuration/Driver/Device/Parameter[@name=\"DataInfo\"]");
            var data = (TriPlusIIConfigurationData)ValueObjectBase.Deserialize(typeof(TriPlusIIConfigurationData), node.InnerText);
            data.IPAddressString = "10.1.2.3";
            data.ErrorHandleMode = eErrorHandleMode.ShowMessageToUser;
            node.InnerText = data.ToString();

            plugin.Configuration = document.OuterXml;
            Assert.Equal("10.1.2.3-Normal", ((IConfigurationDescriptors)plugin).ConnectInfo);
            driver.Configuration = plugin.Configuration;
            var back = (TriPlusIIConfigurationData)ValueObjectBase.Deserialize(typeof(TriPlusIIConfigurationData), DataInfo(driver.Configuration));
            Assert.Equal("10.1.2.3", back.IPAddressString);
            Assert.Equal(eErrorHandleMode.ShowMessageToUser, back.ErrorHandleMode);
        }

        private class Mapped
        {
            [SourceMapAtribute("Vials")] public int Vials;
            [SourceMapAtribute("Custom")] public string Name;
        }

        [Fact]
        public void TheFieldsMappedToAMessagesParametersAreFilled()
        {
            TransformUtility.SourceObject = new MessageData { Parameters = { new ParameterValue { Name = "vials", Value = "54" } } };
            var mapped = (Mapped)TransformUtility.TransformedObject(new Mapped());
            Assert.Equal(54, mapped.Vials);
            Assert.Equal("", mapped.Name);
        }
    }
}
