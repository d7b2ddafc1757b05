using System;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
    /// <summary>
    /// A method parameter in a <see cref="MethodParameterCategoryGroup"/>.
    /// </summary>
    [DataContract(Name = "MethodGroupItem", Namespace = "http://schemas.datacontract.org/2004/07/Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations")]
    public class MethodParameterCategoryGroupItem
    {
        public MethodParameterCategoryGroupItem()
        {
            PropertyName = String.Empty;
        }

        [DataMember(Name = "PropertyName")]
        public string PropertyName { get; set; }

        [DataMember(Name = "PropertyIndex")]
        public int PropertyIndex { get; set; }

        [DataMember(Name = "IsReadOnly")]
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        public string Name
        {
            get { return PropertyName; }
        }

        /// <summary>
        /// Gets the position of the parameter within its group.
        /// </summary>
        public int Index
        {
            get { return PropertyIndex; }
        }
    }
}
