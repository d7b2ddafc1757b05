/*
 * Holds a serializable, offline-capable configuration for updating tools: a list of per-tool
 * update configurations, tool URIs, a dual-head flag and Guids for the left and right head tool
 * controls. Machine data is requested by the "ITool" capability, and GetTools queries DataService
 * for objects with that same capability using the Override and Standard parameter fragments.
 * Validation accepts every state, and no parameter names are required.
 */
using Telbezo.Palplus.PalPlusApi;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Controls;

    [DataContract]
    public sealed class ToolsUpdateConfiguration : OfflineControlConfiguration
    {
        public ToolsUpdateConfiguration()
        {
            // Starts with an empty list so entries can be added at once; Tools gets no such
            // default and stays null until assigned.
            ToolUpdateConfigurations = new List<ToolUpdateConfiguration>();
        }

        [DataMember]
        public List<ToolUpdateConfiguration> ToolUpdateConfigurations { get; set; }
        [DataMember]
        public bool IsDualHead { get; set; }
        [DataMember]
        public Guid LeftHeadToolControl { get; set; }
        [DataMember]
        public Guid RightHeadToolControl { get; set; }

        public override void ValidateParameters()
        {
            return;
        }

        [DataMember]
        public List<Uri> Tools { get; set; }
        [DataMember]
        public bool CanOnlyShowOneTool { get; set; }

        public IEnumerable<IMachineObjectData> GetTools()
        {
            return DataService.GetMachineObjects(MachineObjectReference.FromCapability("ITool"), ParameterFragment.Override | ParameterFragment.Standard, false);
        }

        public override IEnumerable<MachineObjectReference> RequestMachineDataObjects
        {
            get { yield return MachineObjectReference.FromCapability("ITool"); }
        }

        public override IEnumerable<string> RequiredParameterNames
        {
			get { yield break; }
		}
    }
}
