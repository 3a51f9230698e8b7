/*
 * A cloneable list of SGKeyValue entries that can also be indexed and removed by string key, and
 * written to or loaded from XML.
 */
using System.Collections.Generic;
using SimpleGraphic.SGCore;
using System.Xml;

namespace SimpleGraphic.SGUtil
{
    public interface ISGAttributeCollection :IList<SGKeyValue>, ISGClone
    {      
        /// <summary>
        /// These overloads sit beside IList's own Remove(SGKeyValue) and RemoveAt(int), so an entry
        /// can be dropped by key, by position or by value.
        /// </summary>
        void Remove(string key);
        void Remove(int index);
        SGKeyValue this[string key] { get; set; }
        string ToXml();
        bool LoadFromXml(XmlNode node);
         
    }
}
