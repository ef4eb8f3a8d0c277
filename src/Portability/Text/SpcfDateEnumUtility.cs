/*
 * Initializes a date enum implementation named by the caller: rejects a null or empty name, picks
 * an assembly and method name for the platform, invokes that method reflectively with no
 * arguments, and wraps any failure.
 */
using System;
using System.Resources;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
    /// <summary>
    /// This class provides static methods that can be used for DateEnum class in either Java or .NET
    /// </summary>
    public class SpcfDateEnumUtility 
    {
        public static void InitializeImplementation(string enumImplClassName)
        {
            // This check sits outside the try, so it throws SpcfIllegalArgumentException
            // unwrapped.
            if ( enumImplClassName == null || enumImplClassName.Equals("") )
                throw new SpcfIllegalArgumentException();

            try
            {                
                string assemblyName = null;
                string implClass = enumImplClassName;
                string methodName = null;
                Object [] methodArgs = new Object [] {};
                // On Java the assembly name is empty and the method lowercase; otherwise the
                // portability assembly and capitalized method are used.
                if ( SpcfSystem.IsJavaPlatform() )
                {                    
                    assemblyName = "";
                    methodName = "initialize";
                }
                else
                {
                    assemblyName = "Intuit.Jalrato.Foundations.Portability.dll";
                    methodName = "Initialize";
                } 
                SpcfClass.InvokeMethod(assemblyName, implClass, methodName, methodArgs ); 
                
            } 
            catch (Exception e)
            {
                // Any failure in the reflective call surfaces as SpcfFormatException naming the
                // class, with the original exception kept as its cause.
                throw new SpcfFormatException("Could not initialize " + enumImplClassName, e);
            }            
        }

    }
}
