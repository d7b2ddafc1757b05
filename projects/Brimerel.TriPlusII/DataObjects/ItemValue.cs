/*
 * XML-serializable tree node written as an Item element that carries string fields such as ID,
 * name, type and unit. Its Children hold nested Item elements inside an Items wrapper, so nesting
 * can go to any depth.
 */
using System;
using System.Xml.Serialization;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.DataObjects
{
    #region ItemValue

    /// <summary>
    /// Obsolete, used for supporting AOS
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Item")]
    public class ItemValue : ValueObjectBase
    {
        #region Public Data Members

        public String ID = "";
        public String Data = "";
        public String Name = "";
        public String Type = "";
        public String Unit = "";
        public Boolean IsReferenceType = false;

        public String AssemblyName = "";

        /// <summary>
        /// Starts as an empty ItemsValue rather than null.
        /// </summary>
        [XmlElement("Items", typeof(ItemsValue))]
        public ItemsValue Children = new ItemsValue();

        #endregion
    }

    #endregion
}
