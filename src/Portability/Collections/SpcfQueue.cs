/*
 * Abstract queue base that maps the general collection operations onto three abstract queue
 * primitives: Enqueue, Dequeue and Peek. It also offers object-typed wrappers for callers that
 * lack the element type. Equality and hashing work over the ToArray snapshot, element by element
 * in array order, so two queues match only when they hold the same elements in the same order.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    [Serializable]
    public abstract class SpcfQueue<T> : SpcfCollection<T>, ISpcfQueue
    {
        private const long serialVersionUID = -6873565150509268255L;

        public SpcfQueue() { }

        #region "Collection methods"

        public abstract override int Size { get; }
        
        /// <summary>
        /// Delegates to Enqueue and passes on its result.
        /// </summary>
        public override bool Add(T obj)
        {
            return Enqueue(obj);
        }
        
        /// <summary>
        /// Enqueues every item of collection in iteration order and returns true regardless of what
        /// each Enqueue reports.
        /// </summary>
        public override bool AddAll(SpcfCollection<T> collection)
        {
            ISpcfIterator<T> itr = collection.Iterator;
            while(itr.HasNext())
            {
                Enqueue(itr.Next());
            }
            return true;
        }

        public override void Clear()
        {
            // Size is captured once as count before the loop because each Dequeue shrinks Size;
            // with 3 items the loop runs exactly 3 times instead of stopping early against a
            // falling bound.
            for(int i = 0, count = Size; i < count; i++)
            {
                Dequeue();
            }
        }
        #endregion

        #region "Queue methods"
        
        public abstract bool Enqueue(T o);

        /// <summary>
        /// A value that cannot be cast to T, or any exception from Enqueue, results in false rather
        /// than an exception.
        /// </summary>
        public virtual bool EnqueueObject(object o)
        {
            try
            {
                T typedO = (T)o;
                return Enqueue(typedO);
            }
            catch(Exception e)
            {
                e.ToString();
                return false;
            }
        }

        public abstract T Dequeue();

        public virtual object DequeueObject()
        {
            return Dequeue();
        }

        public abstract T Peek();

        public virtual object PeekObject()
        {
            return Peek();
        }
        
        #endregion

        #region "Object overrides"

        public abstract override object[] ToArray();
        
        private const int HashConst = 31;

        /// <summary>
        /// After the reference and Size checks, the arrays from both queues are compared position
        /// by position. Any exception while casting or comparing, including a null element in this
        /// queue, makes the result false.
        /// </summary>
        public override bool Equals(object o)
        {
            if(this == o)
                return true;

            if(!(o is ISpcfQueue))
                return false;

            ISpcfQueue otherQueue = null;
            try
            {
                otherQueue = (ISpcfQueue)o;
            }
            catch(InvalidCastException e)
            {
                e.ToString();
                return false;
            }

            if(this.Size != otherQueue.Size)
                return false;

            object[] myObjectList = this.ToArray();
            object[] otherObjectList = otherQueue.ToArray();
            for(int i = 0; i < this.Size; i++)
            {
                try
                {
                    T myObject = (T)myObjectList[i];
                    T otherObject = (T)otherObjectList[i];
                    if(!myObject.Equals(otherObject))
                        return false;
                }
                catch(Exception e)
                {
                    e.ToString();
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 0;

            object[] objectList = this.ToArray();
            for(int i = 0; i < objectList.Length; i++)
            {
                // Order-sensitive polynomial hash: for elements hashing to 1 then 2, the result is
                // 1*31+2 = 33, while 2 then 1 gives 2*31+1 = 63; null elements add 0.
                hash = hash * HashConst + (objectList[i] == null ? 0 : objectList[i].GetHashCode());
            }

            return hash;
        }

        #endregion

        #region Static Factory Methods

        public static SpcfQueue<S> CreateInstance<S>()
        {
            return SpcfFactory.Instance.CreateQueue<S>();
        }

        public static SpcfQueue<S> CreateInstance<S>(Reflect.SpcfClass typeParam)
        {
            return SpcfFactory.Instance.CreateQueue<S>(typeParam);
        }
        #endregion   
    }
}
