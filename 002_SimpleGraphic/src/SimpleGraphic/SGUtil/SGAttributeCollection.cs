/*
 * Ordered list of SGKeyValue pairs used as a small attribute table, with lookup by position or by
 * key. It round-trips through a single ATTRIBUTE XML element whose XML attributes are the pairs.
 * Add and the string indexer setter update the value of an existing entry with the same key rather
 * than adding a second one, and LoadFromXml feeds every XML attribute through Add. Insert and the
 * integer indexer setter skip that key check, so they can store a repeated key, and key lookup
 * then finds the first.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;

namespace SimpleGraphic.SGUtil
{
    public class SGAttributeCollection : ISGAttributeCollection
    {
        #region 构造方法和变量

        private IList<SGKeyValue> list;

        public SGAttributeCollection()
        {
          
            list = new List<SGKeyValue>();
        }
        #endregion

        #region 方法


        public string ToXml()
        {
            string xml = "<ATTRIBUTE ";
            foreach (SGKeyValue kv in list)
            {
                // Values are escaped with SecurityElement.Escape, so a value a<b is written as
                // "a&lt;b"; keys are written as they are and must already be valid XML attribute
                // names.
                xml += " " + kv.Key + "=\"" + SecurityElement.Escape(kv.Value) + "\"";
            }
            xml += "/>\n";
            return xml;
        }

        public bool LoadFromXml(XmlNode node)
        {
            // Entries are merged into what the collection already holds rather than replacing it.
            // node should be an element, since XmlNode.Attributes is null for other node types.
            for (int i = 0; i < node.Attributes.Count; i++)
            {
                XmlAttribute value = node.Attributes[i];
                string key = value.Name;
                string val = value.Value;

                SGKeyValue keyValue = new SGKeyValue(key, val);
                Add(keyValue);
            }
            return true;
        }
        #endregion

        #region ISGAttributeCollection 成员
        public int Count
        {
            get{
                return this.list.Count;
            }
        }

        #endregion

        #region IList<SGKeyValue> 成员

        public int IndexOf(SGKeyValue item)
        {
            return list.IndexOf(item);
        }

        public void Insert(int index, SGKeyValue item)
        {
            list.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public SGKeyValue this[int index]
        {
            get
            {
                return list[index];
            }
            set
            {
                list[index] = value;
            }
        }

        #endregion

        #region ICollection<SGKeyValue> 成员

        public void Add(SGKeyValue obj)
        {
            // When the key exists, only the stored entry's Value changes and obj itself is not
            // kept: adding ("w","2") after ("w","1") leaves one entry holding "2".
            SGKeyValue tempValue = this[obj.Key];
            if (tempValue != null)
            {
                tempValue.Value = obj.Value;
                return;
            }
            list.Add(obj);
        }

        public void Clear()
        {
            list.Clear();
        }

        public bool Contains(SGKeyValue item)
        {
            // Matches on key only, so an item with the same key and a different value still counts
            // as contained.
            for(int i=0;i<list.Count;i++)
            {
                if( item.Key == list[i].Key)
                    return true;
            }
            return false;
        }

        public void CopyTo(SGKeyValue[] array, int arrayIndex)
        {
            list.CopyTo(array, arrayIndex);
        }

        public bool IsReadOnly
        {
            get { return list.IsReadOnly; }
        }

        public void Remove(string key)
        {
            // Removes the entry found by key; an absent key is ignored.
            SGKeyValue value = this[key];
            if (value == null)
                return;
            list.Remove(value);
        }

        bool ICollection<SGKeyValue>.Remove(SGKeyValue item)
        {
            // Unlike the key-based overload, this relies on the list's own equality test for
            // SGKeyValue.
            return list.Remove(item);
        }

        public void Remove(SGKeyValue item)
        {
            list.Remove(item);
        }


        public SGKeyValue this[string key]
        {
            get
            {
                for (int i = 0; i < list.Count; i++)
                {
                    SGKeyValue keyValue = list[i];
                    // Key comparison is ordinal and case-sensitive; the first match is returned,
                    // or null when there is none.
                    if (keyValue.Key == key)
                    {
                        return keyValue;
                    }
                }
                return null;
            }
            set
            {
                for (int i = 0; i < list.Count; i++)
                {
                    SGKeyValue values = list[i];
                    // The setter matches on value.Key, not on the indexer's key argument, and
                    // appends value when no entry has that key.
                    if (values.Key == value.Key)
                    {
                        values.Value = value.Value;
                        return;
                    }
                }
                this.list.Add(value);
            }
        }
        public void Remove(int index)
        {
            this.list.RemoveAt(index);

        }
        #endregion

        #region IEnumerable<SGKeyValue> 成员

        public IEnumerator<SGKeyValue> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }

        #endregion

        #region ISGClone 成员

        public global::SimpleGraphic.SGCore.ISGClone Clone()
        {
            ISGAttributeCollection attributes = new SGAttributeCollection();
            for (int i = 0; i < list.Count; i++)
            {
                // Each entry is cloned and added through Add, so the copy keeps the same order and
                // shares no entries with the source.
                attributes.Add((SGKeyValue)list[i].Clone());
            }
            return attributes;
        }

       
        #endregion



       
    }
}
