/*
 * Translates a fixed set of injection-mode keys into display strings read through ResourceUtility,
 * and back again. Both directions share static state that Init builds on first use: a Hashtable
 * from key to display text, plus two arrays copied from it so that index z of arrKeys and
 * arrValues forms one pair. DataToString looks keys up in the table, while GetKeyOfString scans
 * the value array and returns the key at the matching index.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// This is to get the value corresposing to key
    /// It will search the key and return the value associated with key
    /// </summary>
    public class DataValueMappingUtility
    {
        private static object m_lock = new object();
        private static Hashtable m_DataValueHashtable = null;
		/// <summary>
		/// These arrays are filled only at the end of Init, so they stay null if building the table
		/// throws.
		/// </summary>
		private static string[] arrValues;
		private static string[] arrKeys;


        /// <summary> 
        /// To get Display name of records in list view
        /// </summary>
        /// <param name="key"> Record from list view</param>
        /// <returns></returns>
        public static string DataToString(string key)
        {
            try
            {
                if (m_DataValueHashtable == null)
                {
                    Init();
                }

                // Unknown keys come back unchanged: "Foo" yields "Foo", while
                // "InjectionMode_Basic" yields its resource text.
                if (m_DataValueHashtable.Contains(key))
                {

                    return (string)m_DataValueHashtable[key];
                }
                else
                {
                    return key.ToString();
                }
            }
            catch
            {
                return key.ToString();
            }
        }

		/// <summary>
		/// This is to take a stringVal and return a key
		/// </summary>
		/// <param name="stringVal"></param>
		/// <returns></returns>
		public static string GetKeyOfString(string stringVal)
		{
			if (arrValues == null)
			{
				Init();
			}

			// Init logs and swallows its errors, so the arrays can still be null here, and the
			// caller then gets the same empty string as for no match.
			if (arrValues == null)
			{
				return "";
			}

			for (int z = 0; z < arrValues.GetLength(0); z++)
			{
				// The comparison is case-sensitive and culture-aware, and if two keys share the
				// same display text, the first in array order wins.
				if (string.Compare(arrValues[z].ToString(), stringVal) == 0) return arrKeys[z].ToString();
			}

			return "";
		}



        private static void Init()
        {
            try
            {
                lock (m_lock)
                {
                    m_DataValueHashtable = new Hashtable();
					m_DataValueHashtable.Add("InjectionMode_Basic",ResourceUtility.GetString("InjectionMode_Basic"));
					m_DataValueHashtable.Add("InjectionMode_Enrichment",ResourceUtility.GetString("InjectionMode_Enrichment"));
				    m_DataValueHashtable.Add("InjectionMode_Enrichment_Needle_Solvent_Wash",ResourceUtility.GetString("InjectionMode_Enrichment_Needle_Solvent_Wash"));
				    m_DataValueHashtable.Add("InjectionMode_Internal_Standard_Double",ResourceUtility.GetString("InjectionMode_Internal_Standard_Double"));
					m_DataValueHashtable.Add("InjectionMode_Internal_Standard_Post",ResourceUtility.GetString("InjectionMode_Internal_Standard_Post"));
				    m_DataValueHashtable.Add("InjectionMode_Needle_Solvent_Wash",ResourceUtility.GetString("InjectionMode_Needle_Solvent_Wash"));
				    m_DataValueHashtable.Add("InjectionMode_Solvent_Flush_Double",ResourceUtility.GetString("InjectionMode_Solvent_Flush_Double"));
				    m_DataValueHashtable.Add("InjectionMode_Solvent_Flush_Post",ResourceUtility.GetString("InjectionMode_Solvent_Flush_Post"));
					
					// Hashtable enumerates Keys and Values in the same order, which keeps
					// arrKeys[z] paired with arrValues[z].
					int z = m_DataValueHashtable.Values.Count;
					arrValues = new string[z];
					arrKeys = new string[z];
					m_DataValueHashtable.Values.CopyTo(arrValues,0);
					m_DataValueHashtable.Keys.CopyTo(arrKeys,0);	
                }
            }
            catch (Exception Ex)
            {
                // Errors are logged, not rethrown, so callers get fallback results instead of an
                // exception.
                Brimerel.TriPlusII.Utilities.LogUtility.LogError(Ex);
            }
        }
    }

    
}
