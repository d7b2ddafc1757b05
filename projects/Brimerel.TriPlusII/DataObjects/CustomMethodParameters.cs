using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.DataObjects
{
    /// <summary>
    /// The class wraps the CustomMethodParameters
    /// </summary>
    public class CustomMethodParameters : ICloneable
    {
        /// <summary>
        /// Gets or sets the name of the method.
        /// </summary>
        /// <value>The name of the method.</value>
        public String MethodName = "";

        /// <summary>
        /// Gets or sets the name of the method script file.
        /// </summary>
        /// <value>The name of the method script file.</value>
        public String MethodScript = "";

        /// <summary>
        /// Gets or sets the method description.
        /// </summary>
        /// <value>The method description.</value>
        public String MethodDescription = "";

        /// <summary>
        /// The names array and the values array are parallel by index, as in CommandParameters.
        /// </summary>
        public string[] MethodParameterNames = new string[0];
        public TriPlusIIParameterDefinition[] MethodParameterValues = new TriPlusIIParameterDefinition[0];
        /// <summary>
        /// ResetData does not clear this field or isNewMethodEditorData, so editor data survives a
        /// reset.
        /// </summary>
        public byte[] MethodEditorData = new byte[0];

        /// <summary>
        /// Gets or sets a value indicating whether method editor data is new.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if new; otherwise, <c>false</c>.
        /// </value>
        public bool isNewMethodEditorData = true;

        /// <summary>
        /// Resets all data
        /// </summary>
        public void ResetData()
        {
            //Prepared injection.
            MethodName = "";
            MethodScript = "";
            MethodDescription = "";

            //Create empty Method Script Parameter List
            MethodParameterNames = new string[0];
            MethodParameterValues = new TriPlusIIParameterDefinition[0];
        }

        /// <summary>
        /// Gets the method parameters
        /// </summary>
        /// <value>The method parameters.</value>
        public IDictionary<String, TriPlusIIParameterDefinition> GetMethodParameters()
        {
            IDictionary<String, TriPlusIIParameterDefinition> localDictionary = new Dictionary<string, TriPlusIIParameterDefinition>();
            if (MethodParameterNames != null)
            {
                // Duplicate names, or a values array shorter than the names array, make this loop
                // throw.
                for (int i = 0; i < MethodParameterNames.Length; i++)
                    localDictionary.Add(MethodParameterNames[i], MethodParameterValues[i]);
            }
            return localDictionary;
        }

        /// <summary>
        /// Sets the method parameters
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetMethodParameters(IDictionary<String, TriPlusIIParameterDefinition> value)
        {
            if (value != null)
            {
                MethodParameterNames = value.Keys.ToArray();
                MethodParameterValues = value.Values.ToArray();
            }
            else
            {
                MethodParameterNames = new string[0];
                MethodParameterValues = new TriPlusIIParameterDefinition[0];
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }
}
