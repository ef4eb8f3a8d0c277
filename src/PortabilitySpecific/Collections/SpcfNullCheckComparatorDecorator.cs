using System;
using System.Collections.Generic;
using System.Collections;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// This class provides a customized logic on checking
    /// if the objects being compared are null, throw SpcfUnsupportedOperationException
    /// if they are. The logic is explicitly used to verify operational differences
    /// between Java and .NET sorting and searching algorithms.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SpcfNullCheckComparatorDecorator<T> : IComparer<T>
    {
        private bool isValueType;
        private bool isStringType;

        private IComparer<T> comparer;
        
        /// <summary>
        /// The empty constructor, which simply uses the .Net default
        /// comparator for the return statements.
        /// </summary>
        public SpcfNullCheckComparatorDecorator()
        {
            isValueType = typeof(T).IsValueType;
            // For any other type, IsSubclassOf(string) is false because string is sealed; only T
            // equal to string makes this true.
            isStringType = typeof(T).Equals(typeof(string)) || typeof(T).IsSubclassOf(typeof(string));

            // A null comparer marks that Compare should use ordinal string comparison, which does
            // not depend on the current culture.
            if (isStringType)
            {
                // the following will use .NET ordinal compare.
                comparer = null;
            }
            else
            {
                comparer = Comparer<T>.Default;
            }
        }

        /// <summary>
        /// Constructor that creates the object with a specific wrapped comparator.
        /// </summary>
        /// <param name="c"></param>
        public SpcfNullCheckComparatorDecorator(IComparer<T> c)
        {
            isValueType = typeof(T).IsValueType;
            isStringType = typeof(T).Equals(typeof(string)) || typeof(T).IsSubclassOf(typeof(string));

            // For strings a null comparer falls back to ordinal comparison. For any other type a
            // null comparer makes Compare throw NullReferenceException.
            comparer = c;
        }

        /// <summary>
        /// Wrapped compare.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(T x, T y)
        {
            // Value types cannot be null, so the check is skipped for them. A nullable value type
            // counts as a value type here, so its nulls pass to the comparer.
            if (!isValueType)
            {
                // To make the exception thrown more platform specific,
                // we are not using SpcfParamValidator.
                if (x == null || y == null)
                {
                    throw new SpcfUnsupportedOperationException
                        ("Null compare is not supported in portable sort/searching collection methods.");
                }
            }

            // A comparer passed in takes priority over ordinal comparison, even for strings.
            if (isStringType && comparer == null)
                return StringComparer.Ordinal.Compare(x, y);
            else
                return comparer.Compare(x, y);
        }
    }
}
