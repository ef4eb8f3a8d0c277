using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// The priority of an incident, from Fatal (most severe) to Debug. ToString gives the name,
    /// and Parse turns that name back into the same instance.
    /// </summary>
    public sealed class SpcfPriority
    {
        public static readonly SpcfPriority Fatal = new SpcfPriority("Fatal");
        public static readonly SpcfPriority Error = new SpcfPriority("Error");
        public static readonly SpcfPriority Warn = new SpcfPriority("Warn");
        public static readonly SpcfPriority Info = new SpcfPriority("Info");
        public static readonly SpcfPriority Debug = new SpcfPriority("Debug");

        private static readonly SpcfPriority[] sAll = { Fatal, Error, Warn, Info, Debug };

        private readonly string mName;

        private SpcfPriority(string name)
        {
            mName = name;
        }

        /// <summary>
        /// Returns the priority named by text, ignoring case, as written by ToString.
        /// </summary>
        public static SpcfPriority Parse(string text)
        {
            SpcfParamValidator.CheckIsNotNull(text, "text");
            foreach (SpcfPriority p in sAll)
            {
                if (String.Equals(p.mName, text.Trim(), StringComparison.OrdinalIgnoreCase))
                    return p;
            }
            throw new SpcfIllegalArgumentException("Unknown priority: " + text);
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
