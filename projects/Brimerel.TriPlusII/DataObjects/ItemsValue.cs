/*
 * Serializes as an Items element whose ArrayList is written as repeated Item elements. Only
 * ItemValue is declared for it, so entries are expected to be ItemValue.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.DataObjects
{  
  #region ItemsValue

  /// <summary>
  /// Obsolete, used for supporting AOS
  /// </summary>
  [Serializable]
  [XmlRootAttribute("Items")]  
  public class ItemsValue : ValueObjectBase
  {
    #region Public Data Members
  
    [XmlElement("Item", typeof(ItemValue))]
    public ArrayList Items = new ArrayList();

    #endregion
  }

  #endregion
}
