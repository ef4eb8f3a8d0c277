/*
 * Abstract set base whose equality and hashing rely only on Size, Iterator and Contains, so
 * concrete sets inherit an order-independent comparison.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    [Serializable]
    public abstract class SpcfSet<T> : SpcfCollection<T>, ISpcfSet
    {
        private const long serialVersionUID = -3367851758597430462L;

        public SpcfSet() { }

        #region "Collection methods"

        public abstract override int Size { get; }

        #endregion

        #region "Object overrides"

        /// <summary>
        /// Equal when the other ISpcfSet has the same Size and contains every element of this one,
        /// checked through ContainsObject; e.g. {1,2} equals {2,1}. For sets without duplicates,
        /// equal sizes plus one-way containment are enough. Iteration exceptions give false.
        /// </summary>
        public override bool Equals(object o)
        {
            if(o == null)
                return false;

            if(!(o is ISpcfSet))
                return false;

            ISpcfSet other = (ISpcfSet)o;

            if((object)this == (object)other)
                return true;

            if(Size != other.Size)
                return false;

            ISpcfIterator<T> itr = Iterator;
            try
            {
                while(itr.HasNext())
                {
                    if(!other.ContainsObject(itr.Next()))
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

            return true;
        }

        /// <summary>
        /// Sum of element hashes, so iteration order does not change the result; a null element
        /// counts as 0.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;

            ISpcfIterator<T> itr = Iterator;
            while(itr.HasNext())
            {
                T item = itr.Next();
                hashCode += item == null ? 0 : item.GetHashCode();
            }

            return hashCode;
        }

        #endregion

        #region "Set methods"

        /// <summary>
        /// Untyped membership test used by other sets' Equals; an object that does not cast to T is
        /// reported as absent instead of throwing.
        /// </summary>
        public virtual bool ContainsObject(object obj)
        {
            try
            {
                return Contains((T)obj);
            }
            catch(InvalidCastException e)
            {
                e.ToString();
                return false;
            }
        }
        #endregion
    }
}
