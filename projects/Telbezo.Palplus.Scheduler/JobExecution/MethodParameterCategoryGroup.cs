using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
    /// <summary>
    /// A category of method parameters that the method editor shows together (read from the script's
    /// MethodParameterGroups; same data contract as the driver's method editor groups).
    /// </summary>
    [DataContract(Name = "MethodGroup", Namespace = "http://schemas.datacontract.org/2004/07/Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations")]
    public class MethodParameterCategoryGroup
    {
        public MethodParameterCategoryGroup()
        {
            GroupName = String.Empty;
            Description = String.Empty;
            IsExpanded = true;
            Index = 1;
        }

        [DataMember(Name = "GroupName")]
        public string GroupName { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "Index")]
        public int Index { get; set; }

        [DataMember(Name = "IsExpanded")]
        public bool IsExpanded { get; set; }

        [DataMember(Name = "GroupItems")]
        public List<MethodParameterCategoryGroupItem> GroupItems { get; set; }
    }
}
