using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace Brimerel.TriPlusII.DataObjects
{
  #region ValueObjectBase   

  /// <summary>
  /// The base for any type of data objects, which are stored into the object database
  /// </summary>
  [Serializable]
  public class ValueObjectBase
  {
    #region Local Data

    /// <summary>
    /// Cache keyed by Type. Building an XmlSerializer is costly, and doing it per call would also
    /// generate a new assembly each time.
    /// </summary>
    private static IDictionary m_SerializerMap = new Hashtable();

    #endregion
    
    #region Xml Serialization Api

    /// <summary>
    /// Returns a serializer for the specified type of the object
    /// </summary>
    /// <param name="type">The classtype of the object value</param>
    /// <returns>A serialize for the specified object type</returns>
    private static XmlSerializer GetSerializerForType(Type type)
    {
      // All access goes through this lock, because Hashtable writes from several threads are not
      // synchronized.
      IDictionary dictionary = m_SerializerMap;
      lock (dictionary)
      {
        // Check if there already exists a serializer for this object type in the cache
        XmlSerializer serializer = (XmlSerializer)(m_SerializerMap[type]);
        if (serializer == null)
        {
          // If not then create one
          serializer = new XmlSerializer(type);
          // and save the serializer for later use
          m_SerializerMap[type] = serializer;
        }
        return serializer;
      }
    }

    /// <summary>
    /// Serializes the current object into its xml representation
    /// </summary>
    /// <returns>The xml representation of the object</returns>
    public String Serialize()
    {
      return Serialize(false);
    }

    /// <summary>
    /// Serializes the current object into its xml representation
    /// </summary>
    /// <param name="includeXmlDirective">Indicates whether the xml directive <?xml version .. ?>
    /// should be included in the output or not.</param>
    /// <returns></returns>
    public String Serialize(Boolean includeXmlDirective)
    {
      // The serializer writes into a StringWriter. Its UTF-16 encoding is what appears in the
      // declaration.
      String result = null;

      // Retrieves the serializer for this object type
      XmlSerializer serializer = GetSerializerForType(this.GetType());

      // Serializes this object instance into the textwriter stream
      StringWriter textWriter = new StringWriter();
      // The output starts with an "<?xml ...?>" declaration, and the Substring below relies on
      // that. If "?>" is missing, IndexOf gives -1 and the +2 cuts off the first character.
      serializer.Serialize(textWriter, this);

      // Read the resulting xml into a string
      result = textWriter.ToString();

      // Skip the first line containing the xml directive <?xml version ...?>
      // if necessary.
      if (includeXmlDirective != true) result = result.Substring(result.IndexOf("?>") + 2);

      // Clean empty tag here, serializer can't handle these.
      result = CleanEmptyTags(result);

      // Return the resulting xml string
      return result;
    }

    /// <summary>
    /// Serializer<T> can not handle properies/fields with empty name, e.g x:Class="".
    /// Using empty name will throw a system level exception. 
    /// This code cleans up the xml string before deserializing, avoid missing parameter exceptions.
    /// </summary>
    /// <param name="xml"></param>
    /// <returns></returns>
    public static string CleanEmptyTags(string xml)
    {
      // Find all empty tags with text only (no attributes)
      Regex reg = new Regex("(\\s)*<(\\w)*(\\s)*/>");

      // Return the string with the empty tags removed              
      return reg.Replace(xml, string.Empty);

    }

    /// <summary>
    /// Deserializes an xml text into an object
    /// </summary>
    /// <param name="valueType">The type of the object to create.</param>
    /// <param name="xml">The xml string representation of the object.</param>
    /// <returns>The object as the requested type.</returns>
    public static Object Deserialize(Type valueType, String xml)
    {
      // Retrieves the serializer for this object type
      XmlSerializer serializer = GetSerializerForType(valueType);

      // Construct an object of the requested type by deserializing the xml text
      // and return it to the caller
      return serializer.Deserialize(new StringReader(xml));
    }

    #endregion
   
    #region Public Methods and Accessors
        
    /// <summary>
    /// Returns the xml representation of the object
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // ToString returns the full XML, so logging or debugging an object serializes it every time.
      return Serialize();
    }

    #endregion

    #region Protected Methods    
    /// <summary>
    /// Do any clean up for the serialized xml.
    /// </summary>
    public virtual void FinalSerializer() { }
    #endregion
  }

  #endregion
}
