/*
 * Carries one command's method and sample parameters as parallel name and value arrays, along with
 * the method name, script, vials, repetition count and a result flag. The Get methods build a
 * dictionary from each array pair, and the Set methods split a dictionary back into keys and
 * values. GetAuditDataInfos reads the method dictionary to build audit rows. ResetData restores
 * the same defaults the field initializers give.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.DataObjects
{
    /// <summary>
    /// The Method Parameter class
    /// </summary>
    public class CommandParameters : ICloneable
    {
        /// <summary>
        /// the method script name
        /// </summary>
        public String MethodName = "";

        /// <summary>
        /// the method script file
        /// </summary>
        public String MethodScript = "";

        public String[] Vials = null;

        /// <summary>
        /// To indication get result from the injector.
        /// </summary>
        public Boolean IsGetResult = false;

        public int Repetition = 1;

        /// <summary>
        /// Entry i of the names array names entry i of the values array, so both arrays of a pair
        /// must keep the same length.
        /// </summary>
        public string[] MethodParameterNames = new string[0];
        public DataValue[] MethodParameterValues = new DataValue[0];

        public string[] SampleParameterNames = new string[0];
        public DataValue[] SampleParameterValues = new DataValue[0];


        /// <summary>
        /// Resets all data
        /// </summary>
        public void ResetData()
        {
            //Prepared injection.
            MethodName = "";
            MethodScript = "";
            Vials = null;
            IsGetResult = false;
            Repetition = 1;

            //Create empty Method Script Parameter List
            MethodParameterNames = new string[0];
            MethodParameterValues = new DataValue[0];

            //Create empty Sample Script Parameter List
            SampleParameterNames = new string[0];
            SampleParameterValues = new DataValue[0];
        }

        /// <summary>
        /// Gets the method parameters
        /// </summary>
        /// <value>The method parameters.</value>
        public IDictionary<String, DataValue> GetMethodParameters()
        {
            // Builds a new dictionary on every call, so edits to it do not reach the arrays until
            // SetMethodParameters runs. A null names array gives an empty dictionary. A duplicate
            // name makes Add throw ArgumentException, and a values array shorter than the names
            // array throws IndexOutOfRangeException.
            IDictionary<String, DataValue> localDictionary = new Dictionary<string, DataValue>();
            if (MethodParameterNames != null)
            {
                for (int i = 0; i < MethodParameterNames.Length; i++)
                    localDictionary.Add(MethodParameterNames[i], MethodParameterValues[i]);                 
            }
            return localDictionary;
        }

        /// <summary>
        /// Sets the method parameters
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetMethodParameters(IDictionary<String, DataValue> value)
        {
            if (value != null)
            {
                // For a Dictionary<TKey,TValue>, Keys and Values enumerate in matching order,
                // which keeps entry i of each array paired.
                MethodParameterNames = value.Keys.ToArray();
                MethodParameterValues = value.Values.ToArray();
            }
            else
            {
                // A null argument leaves empty arrays rather than null, so later Get calls still
                // return an empty dictionary.
                MethodParameterNames = new string[0];
                MethodParameterValues = new DataValue[0];
            }
        }

        /// <summary>
        /// Gets the sample parameters.
        /// </summary>
        /// <value>The sample parameters.</value>
        public IDictionary<String, DataValue> GetSampleParameters()
        {
            // Same conversion and failure cases as GetMethodParameters, applied to the sample
            // arrays.
            IDictionary<String, DataValue> localDictionary = new Dictionary<string, DataValue>();
            if (SampleParameterNames != null)
            {
                for (int i = 0; i < SampleParameterNames.Length; i++)
                    localDictionary.Add(SampleParameterNames[i], SampleParameterValues[i]);
            }
            return localDictionary;
        }

        /// <summary>
        /// Sets the sample parameters
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetSampleParameters(IDictionary<String, DataValue> value)
        {
            // Same splitting as SetMethodParameters, including the null case, for the sample
            // arrays.
            if (value != null)
            {
                SampleParameterNames = value.Keys.ToArray();
                SampleParameterValues = value.Values.ToArray();
            }
            else
            {
                SampleParameterNames = new string[0];
                SampleParameterValues = new DataValue[0];
            }
        }

        /// <summary>
        /// Covers method parameters only, not sample parameters. It first adds a level-0 heading
        /// row named Parameters, then one level-1 data row per parameter that is not flagged
        /// IsReferenceType.
        /// </summary>
        public List<AuditDataInfo> GetAuditDataInfos()
        {
            var auditInfos = new List<AuditDataInfo>();

            // Method
            IDictionary<String, DataValue> methodParameters = GetMethodParameters();
            var newData = string.Empty;
            var unit = string.Empty;
            auditInfos.Add(new AuditDataInfo("Parameters"));
            foreach (var paraName in methodParameters.Keys)
            {
                // Reset on each pass so that no unit or value carries over from the previous
                // parameter.
                newData = "";
                unit = "";

                try
                {
                    if (methodParameters[paraName].IsReferenceType)
                        continue;

                    // Only Double values carry their unit into the row. For example, Value 2.5
                    // with Unit uL gives the row (name, "2.5", "uL", 1), while Value true gives
                    // (name, "True", "", 1).
                    if (methodParameters[paraName].Value is Double)
                    {
                        newData = methodParameters[paraName].Value.ToString();
                        unit = methodParameters[paraName].Unit;
                    }
                    else
                        newData = methodParameters[paraName].Value.ToString();

                    auditInfos.Add(new AuditDataInfo(paraName, newData, unit, 1));
                }
                catch (Exception exp)
                {
                    // A null Value makes ToString throw above. The handler logs the name with the
                    // text null and the exception, then moves on, so that parameter gets no row.
                    LogUtility.LogMessage(string.Format("*** Parameter {0} = {1}", paraName, methodParameters[paraName].Value == null ? "null" : methodParameters[paraName].Value.ToString()));
                    LogUtility.LogError(exp);
                }
            }

           
            return auditInfos;
        }

        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }
}
