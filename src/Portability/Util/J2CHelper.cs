using System;

namespace Intuit.Jalrato.Foundations.Portability.Util
{
    /// <summary>
    /// Separates static method J2C calling conventions from the static entitites they rely on.
    /// </summary>
    public sealed class J2CHelper
    {
        /// <summary>
        /// Throws a new E with its parameterless constructor when arg is null; for value types T
        /// the check is never true.
        /// </summary>
        public static T AssertNotNull<T, E>(T arg) where E : System.Exception, new()
        {
            if (arg == null)
            {
                throw new E();
            }
            return arg;
        }
    }
}
