/*
 * Sets the assembly version and declares an empty class in this namespace.
 */
using System.Reflection;

[assembly:AssemblyVersion("3.1.2.2")]

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
    class NamespaceDoc
    {
    }
}
