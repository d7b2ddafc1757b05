using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.DataObjects
{
    /// <summary>
    /// A single TriPlus module parameter definition
    /// </summary>
    [Serializable]
    [XmlRootAttribute("TriPlusIIParameterDefinition")]
    [DataContractAttribute]
    public class TriPlusIIParameterDefinition : ValueObjectBase, ICloneable
    {
        #region Public Data Members

        /// <summary>
        /// The display name for the parameter
        /// </summary>
        [DataMemberAttribute]
        public String Name;
        /// <summary>
        /// Current value to use for the parameter
        /// </summary>
        [DataMemberAttribute]
        public Object Value;

        /// <summary>
        /// DisplayName defaults to empty, while Name has no initializer and stays null until it is
        /// set.
        /// </summary>
        [DataMemberAttribute]
        public String DisplayName = "";
        /// <summary>
        /// One line explanation of the parameter
        /// </summary>
        [DataMemberAttribute]
        public String Description = "";

        /// <summary>
        /// The unit of the parameter value ex: C, uL.. etc
        /// </summary>
        [DataMemberAttribute]
        public String UnitSymbol = "";

        /// <summary>
        /// The default value for the parameter if no value has been set.
        /// </summary>
        [DataMemberAttribute]
        public Object DefaultValue;

        /// <summary>
        /// The minimum value allowed for the parameter
        /// </summary>
        [DataMemberAttribute]
        public Object MinValue;

        /// <summary>
        /// The maximum value allowed for the parameter
        /// </summary>
        [DataMemberAttribute]
        public Object MaxValue;

        /// <summary>
        /// The datatype for the value this method parameter can contain, which can hold either a 
        /// value that is derived from System.Object or an array of objects that are derived 
        /// from System.Object.
        /// E.g. System.Int32, System.Boolean, System.Array, System.Enum
        /// </summary>
        [DataMemberAttribute]
        public String ValueType;

        /// <summary>
        /// Indicate the parameter is reference type. 
        /// When Reference type parameter is found, the parameter value for the control is assigned to the sample parameters value field.
        /// </summary>
        [DataMemberAttribute]
        public Boolean IsReferenceType;

        /// <summary>
        /// List of module names to choose from
        /// </summary>
        [DataMemberAttribute]
        [XmlArrayItem("Module", typeof(Module))]
        public List<Module> Modules = new List<Module>();

        /// <summary>
        /// List of options for the TriPlus parameter to choose from.
        /// </summary>
        [DataMemberAttribute]
        [XmlArrayItem("Option", typeof(String))]
        public List<String> Options = new List<String>();

        /// <summary>
        ///  List of the values for the options of the TriPlus parameter.
        /// </summary>
        [DataMemberAttribute]
        [XmlArrayItem("OptionValue", typeof(String))]
        public List<String> OptionValues = new List<String>();

        /// <summary>
        /// List of module Name to Id mappings
        /// </summary>
        [DataMemberAttribute]
        [XmlIgnore()]
        public IDictionary<string, Module> ModuleIDMap = new Dictionary<string, Module>();
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Note that ModuleIDMap is marked XmlIgnore. If GenericUtilities.Clone goes through XML,
        /// the clone may lose that map.
        /// </summary>
        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }
}
