/*
 * A generic dictionary that adds opt-in locking and XML serialization on top of Dictionary. When
 * IsThreadSafe is set, most methods take one private lock object before they read or change
 * entries. When it is clear, they run the same logic without locking. Only calls routed through
 * these methods are serialized, because base Dictionary members called directly do not take the
 * lock. ReadXml and WriteXml share one element layout: an entry element holding a key element and
 * a value element, each handled by an XmlSerializer for TKey or TValue.
 */
using TorreRix.Engine.Core.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TorreRix.Engine.Core
{
    public class FlowDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region Private Members
        /// <summary>
        /// Off by default, so a new instance never locks until a caller sets IsThreadSafe. The flag
        /// itself is read without the lock, so changing it while other threads are mid-call lets
        /// some calls lock and others not.
        /// </summary>
        private Boolean _IsThreadSafe = false;
        /// <summary>
        /// Private lock object, so outside code cannot lock on it; every locking method of this
        /// instance synchronizes on this one object.
        /// </summary>
        private readonly object Key = new object();
        #endregion

        #region Constructors
        public FlowDictionary() : base()
        {

        }

        public FlowDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary)
        {

        }

        public FlowDictionary(IEqualityComparer<TKey> comparer) : base(comparer)
        {

        }

        public FlowDictionary(int capacity) : base(capacity)
        {

        }

        public FlowDictionary(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer) : base(dictionary, comparer)
        {

        }

        public FlowDictionary(int capacity, IEqualityComparer<TKey> comparer) : base(capacity, comparer)
        {

        }
        #endregion

        #region Properties
        public bool IsThreadSafe
        {
            get { return _IsThreadSafe; }
            set { _IsThreadSafe = value; }
        }
        #endregion

        /// <summary>
        /// Builds a new dictionary from the current entries. Only in thread-safe mode is the copy
        /// taken under the lock and marked thread-safe itself, so a plain instance yields a plain
        /// copy.
        /// </summary>
        public FlowDictionary<TKey, TValue> SafeCopy()
        {
            if (!IsThreadSafe)
            {
                return new FlowDictionary<TKey, TValue>(this);
            }

            lock (Key)
            {
                return new FlowDictionary<TKey, TValue>(this) { IsThreadSafe = true };
            }
        }

        /// <summary>
        /// Snapshots the values into a new FlowList that callers can iterate while this dictionary
        /// keeps changing; in thread-safe mode the copy is made under the lock.
        /// </summary>
        public FlowList<TValue> GetValueList()
        {
            if (!IsThreadSafe)
            {
                return new FlowList<TValue>(Values);
            }

            lock (Key)
            {
                return new FlowList<TValue>(Values);
            }
        }

        /// <summary>
        /// Snapshots the keys the same way GetValueList snapshots the values.
        /// </summary>
        public FlowList<TKey> GetKeyList()
        {
            if (!IsThreadSafe)
            {
                return new FlowList<TKey>(Keys);
            }

            lock (Key)
            {
                return new FlowList<TKey>(Keys);
            }
        }

        /// <summary>
        /// Always reports true; clearing has no failure case here.
        /// </summary>
        public FlowBoolean SafeClear()
        {
            if (IsThreadSafe)
            {
                lock (Key)
                {
                    Clear();
                }
            }
            else
            {
                Clear();
            }

            return true;
        }

        public FlowBoolean SafeRemove(TKey key)
        {
            // A null key returns false instead of reaching Dictionary.Remove, which would throw
            // ArgumentNullException.
            if (key == null) return false;

            if (!IsThreadSafe)
            {
                return Remove(key);
            }

            lock (Key)
            {
                return Remove(key);
            }
        }     

        public delegate bool SafeRemoveAllDelegate(KeyValuePair<TKey, TValue> kvp);
        /// <summary>
        /// Removes every entry the predicate accepts and returns how many were removed. Keys are
        /// collected first and removed in a second pass, because changing a Dictionary while
        /// enumerating it throws. Example: entries {a:1, b:2, c:3} with the predicate value &gt; 1
        /// collect b and c, remove both and return 2.
        /// </summary>
        public int SafeRemoveAll(SafeRemoveAllDelegate expression)
        {           
            List<TKey> KeysToRemove = new List<TKey>();

            if (!this.IsThreadSafe)
            {
                foreach (KeyValuePair<TKey, TValue> kvp in this.Where(a => expression(a)))
                {
                    KeysToRemove.Add(kvp.Key);
                }

                foreach (TKey keyToRemove in KeysToRemove)
                {
                    base.Remove(keyToRemove);
                }

                return KeysToRemove.Count;
            }

            // In thread-safe mode both passes run inside one lock, so no other locking call can
            // change entries between selecting and removing.
            lock (Key)
            {
                foreach (KeyValuePair<TKey, TValue> kvp in this.Where(a => expression(a)))
                {
                    KeysToRemove.Add(kvp.Key);
                }

                foreach (TKey keyToRemove in KeysToRemove)
                {
                    base.Remove(keyToRemove);
                }

                return KeysToRemove.Count;
            }         
        }

        /// <summary>
        /// Goes through SafeCount, so it takes the lock in thread-safe mode.
        /// </summary>
        public FlowBoolean IsEmpty()
        {
            return SafeCount() <= 0;
        }

        public int SafeCount()
        {
            if (!IsThreadSafe)
            {
                return Count;
            }

            lock (Key)
            {
                return Count;
            }
        }

        public FlowBoolean SafeContainsKey(TKey key)
        {
            if (!IsThreadSafe)
            {
                return ContainsKey(key);
            }

            lock (Key)
            {
                return ContainsKey(key);
            }
        }

        /// <summary>
        /// Returns default(TValue) for an empty dictionary; otherwise returns the value that
        /// SafeFirstItem picks from Values.
        /// </summary>
        public TValue GetArbitraryValue()
        {
            if (!IsThreadSafe)
            {
                return IsEmpty() ? default(TValue) : Values.SafeFirstItem();
            }

            lock (Key)
            {
                // IsEmpty takes the same lock again here. Monitor locks are reentrant on the
                // owning thread, so this nesting does not deadlock.
                return IsEmpty() ? default(TValue) : Values.SafeFirstItem();
            }
        }

        /// <summary>
        /// Never throws for a missing or null key, since both give default(TValue). A stored
        /// default value therefore looks the same as an absent key.
        /// </summary>
        public TValue Get(TKey key)
        {
            if (key == null)
            {
                return default(TValue);
            }

            if (IsThreadSafe)
            {
                // The check and the read share one lock, so another locking call cannot remove the
                // key between them.
                lock (Key)
                {
                    if (!this.ContainsKey(key))
                    {
                        return default(TValue);
                    }
                    else
                    {
                        return this[key];
                    }
                }
            }

            if (!this.ContainsKey(key))
            {
                return default(TValue);
            }
            else
            {
                return this[key];
            }
        }

        public delegate TValue GetOrCreateFactory();
        /// <summary>
        /// The factory runs only when the key is missing, and its result is stored and returned. A
        /// key that is already present returns the stored value without calling the factory. There
        /// is no null check, so a null key reaches ContainsKey, which throws ArgumentNullException.
        /// </summary>
        public TValue GetOrCreateDefault(TKey key, GetOrCreateFactory factory)
        {
            if (IsThreadSafe)
            {
                // In thread-safe mode the factory runs while the lock is held, so a slow factory
                // blocks every other locking call on this instance.
                lock (Key)
                {
                    if (!this.ContainsKey(key))
                    {
                        var value = factory();
                        Add(key, value);

                        return value;
                    }
                    else
                    {
                        return this[key];
                    }
                }
            }
            else
            {
                if (!this.ContainsKey(key))
                {
                    var value = factory();
                    Add(key, value);

                    return value;
                }
                else
                {
                    return this[key];
                }
            }
        }

        public TValue GetOrAddDefault(TKey key, TValue defaultValue)
        {
            // Leaves existing values untouched, even when they equal default(TValue).
            return GetOrAddDefault(key, defaultValue, false);
        }
        
        /// <summary>
        /// A null key returns defaultValue without storing it, and a missing key stores and returns
        /// defaultValue. With checkCurrentValue set, a present key whose value equals
        /// default(TValue) is overwritten too. For int values, key k holding 0 with defaultValue 5
        /// becomes 5 and 5 is returned, while k holding 3 stays 3.
        /// </summary>
        public TValue GetOrAddDefault(TKey key, TValue defaultValue, FlowBoolean checkCurrentValue)
        {
            if (key == null)
            {
                return defaultValue;
            }

            if (IsThreadSafe)
            {
                lock (Key)
                {
                    if (!this.ContainsKey(key))
                    {
                        this.Add(key, defaultValue);
                        return defaultValue;
                    }
                    else
                    {
                        if(checkCurrentValue)
                        {
                            if(EqualityComparer<TValue>.Default.Equals(this[key], default(TValue)))
                            {
                                this[key] = defaultValue;
                            }
                        }

                        return this[key];
                    }
                }
            }
            else
            {
                if (!this.ContainsKey(key))
                {
                    this.Add(key, defaultValue);
                    return defaultValue;
                }
                else
                {
                    if (checkCurrentValue)
                    {                     
                        if (EqualityComparer<TValue>.Default.Equals(this[key], default(TValue)))
                        {                           
                            this[key] = defaultValue;
                        }
                    }

                    return this[key];
                }
            }
        }

        /// <summary>
        /// Adds only when the key is absent and reports whether it did. The check and the add share
        /// one lock, so two locking callers cannot both add the same key.
        /// </summary>
        FlowBoolean SafeInternalAdd(TKey key, TValue value)
        {
            if (IsThreadSafe)
            {
                lock (Key)
                {
                    if (!this.ContainsKey(key))
                    {
                        this.Add(key, value);
                        return true;
                    }
                }
            }
            else
            {
                if (!this.ContainsKey(key))
                {
                    this.Add(key, value);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when the key was new and added, and false when an existing value was
        /// overwritten; either way the value ends up stored.
        /// </summary>
        public FlowBoolean Set(TKey key, TValue value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(l.bf(-714327971));
            }

            if (SafeInternalAdd(key, value))
            {
                return true;
            }

            // The add attempt and this overwrite take the lock separately, so the return value
            // reflects the state seen during the add attempt.
            if (IsThreadSafe)
            {
                lock (Key)
                {
                    this[key] = value;
                }
            }
            else
            {
                this[key] = value;
            }
            
            return false;            
        }

        /// <summary>
        /// Sets a value if key doesn't exist, otherwise does nothing.
        /// </summary>
        public FlowBoolean SetIfKeyDoesntExists(TKey key, TValue value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(l.bf(-714327978));
            }

            // Returns false, leaving the stored value unchanged, when the key is already present.
            return SafeInternalAdd(key, value);
        }

        /// <summary>
        /// Sets a value if key exists, otherwise doe nothing.
        /// </summary>
        public FlowBoolean SetIfKeyExists(TKey key, TValue value)
        {
            if(key == null)
            {
                throw new ArgumentNullException(l.bf(-714327893));
            }

            // Returns true only when the key was present and its value was replaced; a missing key
            // adds nothing.
            if(IsThreadSafe)
            {
                lock (Key)
                {
                    if (ContainsKey(key))
                    {
                        this[key] = value;
                        return true;
                    }
                }
            }
            else if(ContainsKey(key))
            {
                this[key] = value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returning null follows the IXmlSerializable convention of not supplying a schema here.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Entries read are added to whatever the dictionary already holds. Add throws
        /// ArgumentException if the XML repeats a key or holds one that is already present.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // The empty flag must be read before Read() moves past the start element. A
            // self-closing element has no end tag, so the method returns before the final
            // ReadEndElement.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
            {
                return;
            }

            // Each pass consumes one entry element in order: its start, the key wrapper, the value
            // wrapper and its end. It uses the same element names that WriteXml writes.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement(l.bf(-714327876));

                reader.ReadStartElement(l.bf(-714327887));
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement(l.bf(-714327925));
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                this.Add(key, value);
                reader.ReadEndElement();
                // Skips whitespace between entries, so the loop condition sees either the next
                // entry start or the outer end element.
                reader.MoveToContent();
            }

            // Consumes the outer end element, which leaves the reader just past this dictionary
            // for the caller.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the entry elements. The enclosing element is written by the caller, as
        /// XmlSerializer does for IXmlSerializable types, which matches ReadXml consuming an outer
        /// element. No lock is taken while enumerating Keys.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement(l.bf(-714327876));

                writer.WriteStartElement(l.bf(-714327887));
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement(l.bf(-714327925));
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
    }
}
