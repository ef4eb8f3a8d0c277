using Intuit.Jalrato.Foundations.PortabilitySpecific;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect
{
    /// <summary>
    /// Translates Java type and method names into C# ones, using a fixed name table plus rules for
    /// package-qualified names and array forms.
    /// </summary>
    class SpcfPortabilityResolverImpl : SpcfPortabilityResolver
    {
        public SpcfPortabilityResolverImpl(){}

        /*
         * Capitalizes the first letter of the given method name.
         */
        protected override String DoTranslateMethodName(String name)
        {
            if (name != null && name.Length >= 1)
            {
               // Upper-cases only the first character, so "toString" becomes "ToString"; null and
               // empty names are returned unchanged.
               return name.Substring(0,1).ToUpper() + name.Substring(1);
            } 
            return name;
        }
         
        /**
         * A Hash table to store all java.lang and Java common name mapping against CSharp type name.
         */
        protected static System.Collections.Hashtable commonTypeMap = CreateCommonTypeMap();
    
        /*
         * Translates a Java type name, including array forms, into its C# type name.
         */
        protected override String DoTranslateTypeFullName(String name)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(name, "type full name");
            String translatedTypeName = name;
            String arraySuffix = "";
             // Handles descriptor form "[Lpkg.Name;"; the number of leading "[" decides how many
             // "[]" pairs are added, so "[[Ljava.lang.String;" becomes "System.String[][]".
             if (name.Contains("[L") && name.EndsWith(";"))
            {
            	// For array types, we represent them in this format: [Ljava.lang.String;
            	// e.g. [Ljava.lang.String; >> System.String[]
            	int c = name.IndexOf("[L");
                int d = name.IndexOf("[");
                // Because c - d counts the brackets before the one in "[L", this loop runs once
                // more than that count, adding one "[]" per "[".
                for (int i = 0; i <= c - d; i += 1)
                {
            		arraySuffix = arraySuffix + "[]";
            	}
            	
            	// Takes the text between "[L" and the final ";", so "[Ljava.lang.String;" yields
            	// "java.lang.String".
            	translatedTypeName = name.Substring(c+2, name.Length - c - 3);
            	// Primitive element names are never translated in array form; the input is
            	// returned unchanged.
            	if (IsJavaPrimitiveType(translatedTypeName))
            		return name;
            }
            // if type ends with [], we have to strip it off and add it back later in the call
            // e.g. java.lang.String[] >> System.String[]
            if (!name.Contains("[L") && name.EndsWith("[]") && name.Length > 2)
            {
           	int ArrayPosition = name.IndexOf("[]");
               	arraySuffix = (name.Substring(ArrayPosition, name.Length - (ArrayPosition)));
               	translatedTypeName =  name.Substring(0, ArrayPosition);
               	if (IsJavaPrimitiveType(translatedTypeName))
               		return name;
            }
            
            // Exact, case-sensitive lookup; names already in C# form are in the table so they map
            // to themselves.
            System.Object mappedTypeObj = commonTypeMap[translatedTypeName];
            String mappedType = mappedTypeObj != null ? mappedTypeObj.ToString() : null;
            if (mappedType == null)
            {
            	// mappedType may be null, if can't find name in common type map.
            	// In this case, we do nothing for class types already in C# style, e.g. System.coolType or System.Diagnostics.Debug
            	// we won't do anything for no-namespace class names, e.g. coolType
            	// we will transfer java type(e.g. com.example.CoolType) to C# type (e.g. Example.CoolType)
            
            	if (translatedTypeName.Length != 0 && char.IsUpper(translatedTypeName[0]))
            	{
            		mappedType = translatedTypeName;
            	}
            	else if (translatedTypeName.StartsWith("com."))
            	{
            	    // java type to C# conversion
            		int i;
              		i = translatedTypeName.LastIndexOf(".");
            		String lastToken = translatedTypeName.Substring(i + 1);
            		String tnoclass = translatedTypeName.Substring(0, i);
                    
                    String[] stringArr = tnoclass.Split(new char[] {'.'});
                    System.Text.StringBuilder sf = new System.Text.StringBuilder();
                    for (int j = 1; j < stringArr.Length; j++)
                    {
                        // An empty segment, as in "com..X", makes Substring(0, 1) throw
                        // ArgumentOutOfRangeException.
                        String s = stringArr[j].Substring(0, 1).ToUpper() + stringArr[j].Substring(1);
                        sf = sf.Append(s + '.');
                    }
                    mappedType = sf.ToString() + lastToken;
            	}

            	else if (translatedTypeName.Length != 0 && char.IsLower(translatedTypeName[0]) &&
            	    !(translatedTypeName.StartsWith("com.")))
            	    mappedType = translatedTypeName;

            }
            // An empty or unmatched name returns the original input, array suffix included;
            // otherwise the suffix taken off earlier is added back.
            return (mappedType == null) ? name : mappedType + arraySuffix;
        }

        /**
         * A static method to create a HashTable mapping Java and C# type names to C# type names.
         * @return
         */
        private static System.Collections.Hashtable CreateCommonTypeMap()
        {
        	// Hashtable.Add throws on duplicate keys, so each key may appear only once or the
        	// static initializer fails.
        	System.Collections.Hashtable commonTypeMap = new System.Collections.Hashtable();
        	commonTypeMap.Add("java.lang.String", "System.String");
        	commonTypeMap.Add("java.lang.Byte", "System.SByte");
        	commonTypeMap.Add("java.lang.Short", "System.Int16");
        	commonTypeMap.Add("java.lang.Integer", "System.Int32");
        	commonTypeMap.Add("java.lang.Long", "System.Int64");
        	commonTypeMap.Add("java.lang.Float", "System.Single");
        	commonTypeMap.Add("java.lang.Double", "System.Double");
        	commonTypeMap.Add("java.lang.Character", "System.Char");
        	commonTypeMap.Add("java.lang.Boolean", "System.Boolean");
        	commonTypeMap.Add("java.lang.Exception", "System.Exception");
            commonTypeMap.Add("java.lang.Object", "System.Object");
            commonTypeMap.Add("java.lang.Throwable", "System.Exception");
            commonTypeMap.Add("java.lang.Class", "System.Type");
        	commonTypeMap.Add("java.lang.ArithmeticException", "System.ArithmeticException");
        	commonTypeMap.Add("java.lang.NullPointerException", "System.NullReferenceException");
            commonTypeMap.Add("java.lang.ClassCastException", "System.InvalidCastException");
            commonTypeMap.Add("java.lang.IndexOutOfBoundsException", "System.IndexOutOfRangeException");
            commonTypeMap.Add("java.lang.ArrayStoreException", "System.ArrayTypeMismatchException");
        	commonTypeMap.Add("junit.framework.Assert", "Nunit.Framework.Assert");
        	
        	commonTypeMap.Add("System.String", "System.String");
        	commonTypeMap.Add("System.SByte", "System.SByte");
        	commonTypeMap.Add("System.Int16", "System.Int16");
        	commonTypeMap.Add("System.Int32", "System.Int32");
        	commonTypeMap.Add("System.Int64", "System.Int64");
        	commonTypeMap.Add("System.Single", "System.Single");
        	commonTypeMap.Add("System.Double", "System.Double");
        	commonTypeMap.Add("System.Char", "System.Char");
        	commonTypeMap.Add("System.Boolean", "System.Boolean");
        	commonTypeMap.Add("System.Exception", "System.Exception");
            commonTypeMap.Add("System.Object", "System.Object");
            commonTypeMap.Add("System.Type", "System.Type");
        	commonTypeMap.Add("System.ArithmeticException", "System.ArithmeticException");
        	commonTypeMap.Add("System.NullReferenceException", "System.NullReferenceException");
            commonTypeMap.Add("System.InvalidCastException", "System.InvalidCastException");
            commonTypeMap.Add("System.IndexOutOfRangeException", "System.IndexOutOfRangeException");
            commonTypeMap.Add("System.ArrayTypeMismatchException", "System.ArrayTypeMismatchException");
        	commonTypeMap.Add("Nunit.Framework.Assert", "Nunit.Framework.Assert");
        	
        	// Java "byte" is signed, so it maps to System.SByte and not System.Byte.
        	commonTypeMap.Add("byte", "System.SByte");
        	commonTypeMap.Add("short", "System.Int16");
        	commonTypeMap.Add("int", "System.Int32");
        	commonTypeMap.Add("long", "System.Int64");
        	commonTypeMap.Add("float", "System.Single");
        	commonTypeMap.Add("double", "System.Double");
        	commonTypeMap.Add("char", "System.Char");
        	commonTypeMap.Add("boolean", "System.Boolean");
        	return commonTypeMap;
        }
        /**
         * Check if a give name is a java primitive type, if it is, return it to the caller without making any change.
         * 
         * @param name
         * @return
         */
        private static bool IsJavaPrimitiveType(String name)
        {
        	// Only these eight lower-case names count; "void" is not among them.
        	String[] javaPrimitiveType = {"int", "short", "long", "byte"
        		,"char", "boolean", "float", "double"};
        	foreach (String primitiveType in javaPrimitiveType)
        	{
        		if (name.Equals(primitiveType))   return true;
        	}
        	return false;
        }
    
    }


}
