using System;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
	/// <summary>
	/// <para>
	/// The default specific implementation of an JALRATO Portable TreeMap.  Uses a red-black tree
	/// internally.
	/// 
	/// </para>
	/// </summary>
	/// <param name="K"> </param>
	/// <param name="V"> </param>
    [Serializable]
	public class SpcfTreeMapImpl<K, V> : SpcfTreeMap<K, V>
	{
		/// <summary>
		/// The TreeMap object backing all calls to this class.  This is a delegation approach that
		/// allows for full design flexibility in wrapping the behaviors of pre-existing implementations
		/// for alternate runtime environments.
		/// </summary>
		protected RBTree<K, V> mThirdPartyTreeMap;

		/// <summary>
		/// Constructor
		/// </summary>
		public SpcfTreeMapImpl()
		{
			// With no comparator, ordering is left to RBTree's default behavior.
			mThirdPartyTreeMap = new RBTree<K, V>();
		}

		/// <summary>
		/// Constructor with the type parameter.
		/// </summary>
		/// <param name="param1">
		///            The type class of K </param>
		/// <param name="param2">
		///            The type class of V </param>
		public SpcfTreeMapImpl(SpcfClass param1, SpcfClass param2)
		{
			this.mTypeParameters = new SpcfClass[] {param1, param2};
			mThirdPartyTreeMap = new RBTree<K, V>();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SpcfTreeMapImpl(ISpcfComparator<K> c)
		{
			mThirdPartyTreeMap = new RBTree<K, V>(c);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SpcfTreeMapImpl(RBTree<K, V> thirdPartyTreeMap)
		{
			SpcfParamValidator.CheckIsNotNull(thirdPartyTreeMap, "thirdPartyTreeMap");
			// The given tree is stored by reference and is not copied.
			mThirdPartyTreeMap = thirdPartyTreeMap;
		}

		/// <summary>
		/// Getter for Specific Implementation
		/// </summary>
		/// <returns> Specific TreeMap
		/// </returns>
		public RBTree<K, V> ToSpecific()
		{
			return mThirdPartyTreeMap;
		}

		/// <seealso cref="SpcfTreeMap#put(K, V)" </seealso>
		/// <exception cref="SpcfUnsupportedOperationException">
		///             If the corresponding specific implementation does not
		///             support this operation. </exception>
		/// <exception cref="SpcfIllegalArgumentException">
		///             If corresponding specific implementation throws an
		///             IllegalArgumentException. </exception>
		/// <exception cref="SpcfIllegalArgumentException">
		///             If corresponding specific implementation throws an
		///             SpcfClassCastException. </exception>
		/// <exception cref="SpcfNullPointerException">
		///             If corresponding specific implementation throws an
		///             NullPointerException. </exception>
		public override V Add(K key, V val)
		{
			// Null keys are rejected before the tree is touched; value-type keys skip this check.
			KeyNullCheck(key);
			try
			{
				// The old value is removed first so that Add does not fail on a duplicate key; the
				// value returned by Remove is passed back as the previous value.
				V oldVal = mThirdPartyTreeMap.Remove(key);
				// If this Add throws after the Remove succeeded, the old entry is already gone and
				// the map has lost that key.
				mThirdPartyTreeMap.Add(key, val);
				return oldVal;
			}
			catch (System.NotSupportedException e)
			{
				throw new SpcfUnsupportedOperationException(e);
			}
			catch (System.ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (System.NullReferenceException e)
			{
				throw new SpcfNullPointerException(e);
			}
			catch (SpcfClassCastException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (InvalidCastException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		/// <seealso cref="SpcfTreeMap#putAll(SpcfMap<K,V>)" </seealso>
		/// <exception cref="SpcfUnsupportedOperationException">
		///             If the corresponding specific implementation does not
		///             support this operation. </exception>
		/// <exception cref="SpcfIllegalArgumentException">
		///             If corresponding specific implementation throws an
		///             IllegalArgumentException. </exception>
		/// <exception cref="SpcfIllegalArgumentException">
		///             If corresponding specific implementation throws an
		///             SpcfClassCastException. </exception>
		/// <exception cref="SpcfNullPointerException">
		///             If corresponding specific implementation throws an
		///             NullPointerException. </exception>
		/// <exception cref="NullPointerException">
		///             This exception occurs when key iterator or value iterator
		///             doesn`t exist. </exception>
		public override void AddAll(SpcfMap<K, V> map)
		{
			SpcfParamValidator.CheckIsNotNull(map, "map");
			try
			{
				// Entries are added to a clone and swapped in only when all of them succeed, so a
				// failure partway through leaves this map unchanged.
				RBTree<K, V> tempmap = (RBTree<K, V>) mThirdPartyTreeMap.Clone();

				// Iterate through the lists in tandem. While the move implementation-to-implementation
				// is raw(only if ALL keys and only ALL keys are unique in the first place, would a
				// move succeed, its probably better to traverse and catch the error early if
				// necessary), once adding to self is prohibited, this is probably safer and
				// this sequence can be inlined to the basic add usage.
				// pass keyList and valueList to keyIt and valueIt respectively
				SpcfCollection<K> keyList = map.KeyList;
				// Keys and values are paired by position, which assumes both views iterate in the
				// same entry order.
				SpcfCollection<V> valueList = map.ValueList;

				SpcfParamValidator.CheckIsNotNull(keyList, "keyList");
				SpcfParamValidator.CheckIsNotNull(valueList, "valueList");

				ISpcfIterator<K> keyIt = keyList.Iterator;
				ISpcfIterator<V> valueIt = valueList.Iterator;

				SpcfParamValidator.CheckIsNotNull(keyIt, "keyIt");
				SpcfParamValidator.CheckIsNotNull(valueIt, "valueIt");

				// Stops at the shorter of the two sequences, so any leftover keys or values are
				// ignored.
				while (keyIt.HasNext() && valueIt.HasNext())
				{
					K inspectK = keyIt.Next();
					// Removing first lets later entries with the same key replace earlier ones
					// instead of failing as duplicates.
					tempmap.Remove(inspectK);
					tempmap.Add(inspectK, valueIt.Next());
				}
				// The swap happens only when the loop finishes without throwing.
				mThirdPartyTreeMap = tempmap;
			}
			catch (System.NotSupportedException e)
			{
				throw new SpcfUnsupportedOperationException(e);
			}
			catch (System.NullReferenceException e)
			{
				throw new SpcfNullPointerException(e);
			}
			catch (System.ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (SpcfClassCastException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		/// <seealso cref="SpcfTreeMap#clear()" </seealso>
		/// <exception cref="SpcfUnsupportedOperationException">
		///             If the corresponding specific implementation does not
		///             support this operation. </exception>
		public override void Clear()
		{
			try
			{
				mThirdPartyTreeMap.Clear();
			}
			catch (System.NotSupportedException e)
			{
				throw new SpcfUnsupportedOperationException(e);
			}
		}

		/// <seealso cref="SpcfTreeMap#clone()" </seealso>
		public override SpcfTreeMap<K, V> Clone()
		{
			// Both the clone and this map get their own tree, each produced by RBTree.Clone;
			// whether entries are deep-copied depends on that method.
			RBTree<K, V> clonedTree = (RBTree<K, V>) mThirdPartyTreeMap.Clone();
			return new SpcfTreeMapImpl<K, V>(clonedTree);
		}

		/// <seealso cref="SpcfTreeMap#containsKey(K)" </seealso>
		/// <exception cref="SpcfIllegalArgumentException">
		///             If corresponding specific implementation throws an
		///             IllegalArgumentException. </exception>
		/// <exception cref="SpcfIllegalArgumentException">
		///             If corresponding specific implementation throws an
		///             SpcfClassCastException. </exception>
		/// <exception cref="SpcfNullPointerException">
		///             If corresponding specific implementation throws an
		///             NullPointerException. </exception>
		public override bool ContainsKey(K key)
		{
			bool result = false;
			try
			{
				KeyNullCheck(key);
				result = mThirdPartyTreeMap.Contains(key);
			}
			catch (System.ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (InvalidCastException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (SpcfClassCastException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (System.NullReferenceException e)
			{
				throw new SpcfNullPointerException(e);
			}
			return result;
		}

		/// <seealso cref="SpcfTreeMap#containsValue(V)" </seealso>
		/// <exception cref="SpcfIllegalArgumentException">
		///             If corresponding specific implementation throws an
		///             IllegalArgumentException. </exception>
		/// <exception cref="SpcfIllegalArgumentException">
		///             If corresponding specific implementation throws an
		///             SpcfClassCastException. </exception>
		/// <exception cref="SpcfNullPointerException">
		///             If corresponding specific implementation throws an
		///             NullPointerException. </exception>
		public override bool ContainsValue(V val)
		{
			try
			{
				// Values are compared with the default equality comparer, so null can be matched
				// and the search is a linear scan over all values.
				IEqualityComparer<V> equalityComparer = EqualityComparer<V>.Default;
				try
				{
					foreach (V curr in mThirdPartyTreeMap.ValueSet())
					{
						if (equalityComparer.Equals(curr, val))
						return true;
					}
				}
				catch (System.InvalidOperationException e)
				{
					// An InvalidOperationException during enumeration is reported as concurrent
					// modification.
					throw new SpcfConcurrentModificationException(e);
				}
				return false;
			}
			catch (System.ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (System.InvalidOperationException e)
			{
				throw new SpcfConcurrentModificationException(e);
			}
			catch (InvalidCastException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (SpcfClassCastException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (System.NullReferenceException e)
			{
				throw new SpcfNullPointerException(e);
			}
		}

		/// <seealso cref="SpcfTreeMap#get(K)" </seealso>
		/// <exception cref="SpcfIllegalArgumentException">
		///             if corresponding specific implementation throws an
		///             SpcfClassCastException. </exception>
		/// <exception cref="SpcfIllegalArgumentException">
		///             if corresponding specific implementation throws an
		///             IllegalArgumentException. </exception>
		public override V GetItem(K key)
		{
			try
			{
				KeyNullCheck(key);
				// This path catches no NullReferenceException, unlike the other key lookups, so it
				// escapes unwrapped.
				return mThirdPartyTreeMap.Get(key);
			}
			catch (SpcfClassCastException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (System.ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		/// <seealso cref="SpcfTreeMap#remove(K)" </seealso>
		/// <exception cref="SpcfIllegalArgumentException">
		///             If corresponding specific implementation throws an
		///             IllegalArgumentException. </exception>
		/// <exception cref="SpcfUnsupportedOperationException">
		///             If the corresponding specific implementation does not
		///             support this operation. </exception>
		/// <exception cref="SpcfIllegalArgumentException">
		///             If corresponding specific implementation throws an
		///             SpcfClassCastException. </exception>
		/// <exception cref="SpcfNullPointerException">
		///             If corresponding specific implementation throws an
		///             NullPointerException. </exception>
		public override V Remove(K key)
		{
			V result = default(V);
			try
			{
				KeyNullCheck(key);
				result = mThirdPartyTreeMap.Remove(key);
			}
			catch (System.ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (System.NotSupportedException e)
			{
				throw new SpcfUnsupportedOperationException(e);
			}
			catch (InvalidCastException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (System.NullReferenceException e)
			{
				throw new SpcfNullPointerException(e);
			}
			catch (SpcfClassCastException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			return result;
		}

		/// <seealso cref="SpcfTreeMap#size()" </seealso>
		public override int Size
		{
			get
			{
				return mThirdPartyTreeMap.Count;
			}
		}

		/// <seealso cref="SpcfTreeMap#keySet()" </seealso>
		public override SpcfCollection<K> KeyList
		{
			get
			{
				// Wraps the tree's key set read-only, so it cannot be used to change the map.
				return new SpcfCollectionReadOnlyImpl<K>(mThirdPartyTreeMap.KeySet());
			}
		}

		/// <seealso cref="SpcfTreeMap#values()" </seealso>
		public override SpcfCollection<V> ValueList
		{
			get
			{
				return new SpcfCollectionReadOnlyImpl<V>(mThirdPartyTreeMap.ValueSet());
			}
		}

		/// <seealso cref="SpcfTreeMap#firstKey()" </seealso>
		public override K FirstKey()
		{
			// Result for an empty map depends on RBTree.Min; no emptiness check is made here.
			return (K) mThirdPartyTreeMap.Min;
		}

		/// <seealso cref="SpcfTreeMap#lastKey()" </seealso>
		public override K LastKey()
		{
			return (K) mThirdPartyTreeMap.Max;
		}

		/// <seealso cref="SpcfTreeMap#comparator()" </seealso>
		public override ISpcfComparator<K> Comparator()
		{
			try
			{
				// Any failure, including a cast failure on an unexpected comparator type, returns
				// null instead of throwing.
				return (ISpcfComparator<K>) mThirdPartyTreeMap.Comparator;
			}
			catch (Exception)
			{
				//If the third party does not provide us with a comparator, we should just return null.
				return null;
			}
		}

		/// <seealso cref="NullpointerException" </seealso>
		private void KeyNullCheck<T>(T key)
		{
			// Boxed value types are never null, so only reference and nullable values are
			// validated.
			if (! (key is ValueType))
			{
				SpcfParamValidator.CheckIsNotNull(key, "key");
			}
		}
	}
}
