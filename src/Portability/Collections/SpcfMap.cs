/*
 * Abstract map base that builds equality, hashing, string output and pair iteration entirely from
 * the abstract KeyList and GetItem members, so a subclass needs only the storage operations.
 * Equals and the untyped lookups accept plain objects and turn failed casts or iteration errors
 * into false or null instead of letting them escape. The Iterator property copies every key with
 * its current value into an array list of SpcfPair and returns that list's iterator. That
 * iteration therefore reflects the map as it was when the property was read. mTypeParameters holds
 * runtime type descriptors exposed through TypeParams.
 */
using System;
using DotNet = System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    [Serializable]
    public abstract class SpcfMap<K, V> : SpcfMapIterable<K, V>, ISpcfParameterizedType
    {
        private const long serialVersionUID = 2238419012339179338L;

        #region "Constructors"

        public SpcfMap() { }

        #endregion 

        #region Generic Parameterized Type

        protected Reflect.SpcfClass[] mTypeParameters;

        #endregion

        #region "Collection methods"

        /// <summary>
        /// Bridges untyped callers, such as another map's Equals, to ContainsKey; a key of the
        /// wrong type raises InvalidCastException in the cast and is answered with false.
        /// </summary>
        public override bool ContainsKeyObject(object key)
        {
            try
            {
                return ContainsKey((K)key);
            }
            catch(InvalidCastException e)
            {
                e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Same cast-and-catch pattern as ContainsKeyObject; a wrongly typed key gives null, which
        /// a caller cannot tell apart from a stored null value.
        /// </summary>
        public override object GetItemAsObject(object key)
        {
            try
            {
                return GetItem((K)key);
            }
            catch(InvalidCastException e)
            {
                e.ToString();
                return null;
            }
        }

        public abstract SpcfCollection<K> KeyList { get; }
        public abstract SpcfCollection<V> ValueList { get; }
        public abstract override int Size { get; }

        #endregion

        #region "Object overrides"

        /// <summary>
        /// Checks the cheap cases first (null, wrong kind, same reference, differing Size), then
        /// walks this map's keys and requires each to exist in the other map with an equal value.
        /// Example: {a=1, b=null} equals {b=null, a=1}, since both have Size 2 and each key
        /// matches; against {a=1, b=2}, the null-versus-2 test fails. Iteration or argument
        /// exceptions end the comparison with false.
        /// </summary>
        public override bool Equals(object o)
        {
            if(o == null)
                return false;

            if(!(o is ISpcfMap))
                return false;

            ISpcfMap other = (ISpcfMap)o;

            if((object)this == (object)other)
                return true;

            if(Size != other.Size)
                return false;

            SpcfCollection<K> keyList = KeyList;
            ISpcfIterator<K> itr = keyList.Iterator;
            try
            {
                while(itr.HasNext())
                {
                    K key = itr.Next();

                    if(!other.ContainsKeyObject(key))
                    {
                        return false;
                    }
                
                    // Handles a null value here so that the Equals call below is made only on a
                    // non-null value.
                    if(GetItem(key) == null && other.GetItemAsObject(key) != null)
                        return false;

                    if(GetItem(key) != null && !GetItem(key).Equals(other.GetItemAsObject(key)))
                    {
                        return false;
                    }
                }
            }
            catch(SpcfNoSuchElementException e)
            {
                e.ToString();
                return false;
            }
            catch(SpcfConcurrentModificationException e)
            {
                e.ToString();
                return false;
            }
            catch(SpcfArgumentNullException e)
            {
                e.ToString();
                return false;
            }
            catch(SpcfIllegalArgumentException e)
            {
                e.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes entries as key=value joined by ", " inside braces, e.g. {a=1, b=2}. A key or
        /// value that is this map itself prints as (this Map) so the method does not recurse into
        /// itself, and null prints as null.
        /// </summary>
        public override string ToString()
        {
            SpcfStringBuilder buf = SpcfFactory.Instance.CreateStringBuilder();

            buf.Append("{");
            SpcfCollection<K> keyList = KeyList;
            ISpcfIterator<K> itr = keyList.Iterator;
            bool hasNext = itr.HasNext();
            while(hasNext)
            {
                K key = itr.Next();
                V value = GetItem(key);
                buf.Append(((object)key == (object)this ? "(this Map)" : (key == null ? "null" : key.ToString())));
                buf.Append("=");
                buf.Append(((object)value == (object)this ? "(this Map)" : (value == null ? "null" : value.ToString())));

                // HasNext is read again after each entry to decide whether a separator is needed,
                // so no trailing comma appears.
                hasNext = itr.HasNext();
                if(hasNext)
                    buf.Append(", ");
            }

            buf.Append("}");
            return buf.ToString();
        }

        /// <summary>
        /// Sum of value hashes only, so insertion order does not matter; values {1,2} and {2,1}
        /// under any keys give the same result. A null value adds nothing.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;

            SpcfCollection<K> keyList = KeyList;
            ISpcfIterator<K> itr = keyList.Iterator;
            while(itr.HasNext())
            {
                K key = itr.Next();
                V value = GetItem(key);
                hashCode += value == null ? 0 : value.GetHashCode();
            }

            return hashCode;
        }

        #endregion

        #region "Map methods"

        public abstract V Add(K key, V val);

        public abstract void AddAll(SpcfMap<K, V> map);

        public abstract void Clear();

        public abstract bool ContainsKey(K key);

        public abstract bool ContainsValue(V val);

        public abstract V GetItem(K key);

        public abstract V Remove(K key);

        /// <summary>
        /// Derived only from Size, so subclasses need not override it.
        /// </summary>
        public virtual bool IsEmpty()
		{
			return Size == 0;
        }
        #endregion

        #region "Parameterized Type Methods"

        public virtual Reflect.SpcfClass[] TypeParams
        {
            get
            {
                return mTypeParameters;
            }
            set
            {
                mTypeParameters = value;
            }
        }
        #endregion

        #region "SpcfIterable Methods"
        /// <summary>
        /// Each read snapshots every key with its current value; an empty map yields an iterator
        /// over an empty list.
        /// </summary>
        public override ISpcfIterator<SpcfPair<K, V>> Iterator
        {
            get
            {
                SpcfCollection<SpcfPair<K,V>> list = SpcfFactory.Instance.CreateArrayList<SpcfPair<K,V>>();
                SpcfCollection<K> keyList = KeyList;
                ISpcfIterator<K> itr = keyList.Iterator;
                while(itr.HasNext())
                {
                    K key = itr.Next();
                    V value = GetItem(key);
                    SpcfPair<K, V> pair = new SpcfPair<K, V>(key, value);
                                  
                    list.Add(pair);
                }
            
                return list.Iterator;
            }
        }
        #endregion
    }
}
