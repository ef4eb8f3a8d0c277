using System;

using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
    /// <summary>
    /// <para>
    /// This class represents an encapsulated class. It supports all the
    /// class-level operations which can be performed on a class such as
    /// querying its methods, fields, interfaces, etc. as well as dynamically
    /// creating an instance of the class and invoking its methods.
    /// </para><para>
    /// Since this class does not contain any environment dependent
    /// logic, all the implementation methods are contained in concrete
    /// implementation classes, where there exists an individual
    /// implementation class for each supported environment.  The
    /// instance of the encapsulated class varies as well.  This enables
    /// this class to support the same set of methods for all environments,
    /// and invoke the environment specific transparently by using the
    /// SpcfFactory class.
    /// </para>
    /// </summary>
    /// <seealso cref="SpcfFactory" />
    [Serializable]
    public abstract class SpcfClass
    {
        internal const long serialVersionUID = 2850360351680894049L;

        //
        // String representation of the assembly simple name.
        //
        private const string sAssemblySimpleNameIndicator = "AssemblySimpleName=";

        //
        // Separater used to seprate class name from assembly info
        //
        private const string sSeparatorIndicator = ", ";

        //
        // String representation of the full class name.
        //
        private const string sFullClassNameIndicator = "FullClassName=";

        //
        // A magic character for indicating the start of a generic type.
        //
        private const string sGenericTypeIndicator = "`";

        //
        // A magic string for indicating an array type.
        //
        private const string sArrayTypeIndicator = "[]";

        //
        // A magic string for indicating the start of a generic type.
        //
        private const string sGenericTypeStartIndicator = "[";

        //
        // A magic string for indicating the end of a generic type.
        //
        private const string sGenericTypeEndIndicator = "]";

        //
        // A magic string for indicating the start of a list of type parameter.
        //
        private const string sGenericTypeParamStartIndicator = "[";

        //
        // A magic string for indicating the end of a list of type parameter.
        //
        private const string sGenericTypeParamEndIndicator = "]";

        //
        // A magic string used to separate each type parameter in a list of type parameters.
        //
        private const string sTypeParameterSeparatorIndicator = ",";

        //
        // The basic pattern of an assembly simple name.
        // 
        private const string sAssemblySimpleNamePattern =
            "[A-Z][a-zA-Z0-9]*([.][A-Z][a-zA-Z0-9]*)*";

        //
        // The basic pattern of a full class name.
        //
        private const string sClassFullNamePattern =
            "[a-zA-Z][a-zA-Z0-9]*([.][a-zA-Z][a-zA-Z0-9]*)*";

        //
        // The basic pattern of the version information of an assembly.
        //
        private const string sAssemblyVersionPattern =
            "[0-9][0-9]*[.][0-9][0-9]*[.][0-9][0-9]*[.][0-9][0-9]*";

        //
        // The basic pattern of the dimension of a generic type.
        //
        private const string sGenericTypeDimensionPattern =
            "[0-9]";

        //
        // The basic pattern of the start indicator of a generic type in a template.
        //
        private const string sGenericTypeStartIndicatorPattern =
            "\\[";

        //
        // The basic pattern of the end indicator of a generic type in a template.
        //
        private const string sGenericTypeEndIndicatorPattern =
            "\\]";

        //
        // The basic pattern of the start indicator of a list of type parameter.
        //
        private const string sTypeParamStartIndicatorPattern =
            "\\[";

        //
        // The basic pattern of the end indicator of a list of type parameter.
        //
        private const string sTypeParamEndIndicatorPattern =
            "\\]";

        //
        // The pattern of the array indicator.
        //
        private const string sArrayIndicatorPattern
            = "\\[\\](\\[\\])*";

        /// <summary>
        /// A static reference used to invoke non-static methods of this class.
        /// </summary>
        /// <seealso cref="SpcfFactory" />
        private static SpcfClass sClass = SpcfFactory.Instance.CreateClass();


        //
        // The various regular expression patterns used to represent
        // a portable class.
        //        

        private static readonly string sSimpleTypeStringPattern
            = sFullClassNameIndicator + sClassFullNamePattern;

        /// <summary>
        /// Assembly part of a type string, in the order FullName-style text uses: simple name, then
        /// a four-part numeric version, then culture, then public key token. Each later part must
        /// be preceded by exactly ", " and its key. Culture and token accept only letters and
        /// digits, so an empty culture or a token with other characters does not match.
        /// </summary>
        private static readonly string sAssemblyInfoPattern
            = sAssemblySimpleNameIndicator + sAssemblySimpleNamePattern +
                ", Version=" + sAssemblyVersionPattern +
                ", Culture=" + "[a-zA-Z0-9][a-zA-Z0-9]*" +
                ", PublicKeyToken=" + "[a-zA-Z0-9][a-zA-Z0-9]*" ;

        private static readonly string sRegularTypeStringPattern
            = sSimpleTypeStringPattern + ", " + sAssemblyInfoPattern;

        /// <summary>
        /// A type name directly followed by one or more "[]" groups with no space, for example
        /// "FullClassName=A.B[][]".
        /// </summary>
        private static readonly string sSimpleArrayStringPattern
            = sSimpleTypeStringPattern + sArrayIndicatorPattern;

        private static readonly string sRegularArrayStringPattern
            = sSimpleTypeStringPattern + sArrayIndicatorPattern
                + ", " + sAssemblyInfoPattern;

        /// <summary>
        /// The four alternatives are joined with "|" at the top level and are not wrapped in a
        /// group. The bracket patterns are attached only to the first and last alternative.
        /// </summary>
        private static readonly string sBasicParameterPattern
             = sTypeParamStartIndicatorPattern +
                sSimpleTypeStringPattern + "|" +
                sRegularTypeStringPattern + "|" +
                sSimpleArrayStringPattern + "|" +
                sRegularArrayStringPattern +
                sTypeParamEndIndicatorPattern
             ;

        /// <summary>
        /// A generic head is a type name, the "`" marker, one arity digit and then the bracketed
        /// parameter list. The single [0-9] limits the arity to one digit, which matches
        /// GenericTypeDimIndicatorLength returning 1.
        /// </summary>
        private static readonly string sGenericTypeStringHeadPattern
             = sSimpleTypeStringPattern + 
             sGenericTypeIndicator + sGenericTypeDimensionPattern +
             sGenericTypeStartIndicatorPattern +
             sBasicParameterPattern +
             "(" + sTypeParameterSeparatorIndicator +
             sBasicParameterPattern + ")*" +
             sGenericTypeEndIndicatorPattern +
            ""
             ;

        /// <summary>
        /// A generic type carries its own assembly info after the closing bracket. Any assembly
        /// info inside the parameters comes earlier in the string, so the outer assembly info is
        /// always the last one.
        /// </summary>
        private static readonly string sGenericTypeStringPattern
            = sGenericTypeStringHeadPattern +
                sSeparatorIndicator + sAssemblyInfoPattern
             ;

        private static readonly string sGenericParameterPattern
            = sTypeParamStartIndicatorPattern +
                sSimpleTypeStringPattern + "|" +
                sGenericTypeStringPattern +
                sTypeParamEndIndicatorPattern
            ;

        /// <summary>
        /// Like the generic head, but each parameter may itself be a generic type. Only one extra
        /// level of nesting is described; deeper nesting is not covered by any pattern here.
        /// </summary>
        private static readonly string sNestedGenericTypeStringHeadPattern
             = sSimpleTypeStringPattern +
                sGenericTypeIndicator + sGenericTypeDimensionPattern +
                sGenericTypeStartIndicatorPattern +

                sBasicParameterPattern + "|" +
                sGenericParameterPattern + "" +
                "(" + sTypeParameterSeparatorIndicator +

                sBasicParameterPattern + "|" +
                sGenericParameterPattern + ")*" +

                sGenericTypeEndIndicatorPattern +
                ""
             ;

        private static readonly string sNestedGenericTypeStringPattern
            = sNestedGenericTypeStringHeadPattern +
                sSeparatorIndicator + sAssemblyInfoPattern
            ;

        /// <summary>
        /// Array suffixes sit between the generic head and the assembly info, for example
        /// "...`1[[...]][], AssemblySimpleName=...".
        /// </summary>
        private static readonly string sGenericArrayStringPattern
            = sGenericTypeStringHeadPattern +
                sArrayIndicatorPattern + ", " +
                sAssemblyInfoPattern
            ;

        private static readonly string sNestedGenericArrayStringPattern
            = sNestedGenericTypeStringHeadPattern +
                sArrayIndicatorPattern + ", " +
                sAssemblyInfoPattern
            ;

        private static readonly string sArrayTypeStringPattern
            = sSimpleArrayStringPattern + "|" +
                sRegularArrayStringPattern + "|" +
                sGenericArrayStringPattern + "|" +
                sNestedGenericArrayStringPattern;

        /// <summary>
        /// Top-level set of accepted type strings. Each piece is joined as written here, so
        /// changing any alternative changes what GetSpcfType and GetType(string) accept.
        /// </summary>
        private static readonly string sPortableStringPattern
            = sSimpleTypeStringPattern + "|" +
                sRegularTypeStringPattern + "|" +
                sGenericTypeStringPattern + "|" +
                sNestedGenericTypeStringPattern +
                sArrayTypeStringPattern;

        /// <summary>
        /// Compiled once when the type is initialized. Static initializers run in textual order, so
        /// every string this uses must be declared above it. sClass is also created here through
        /// the factory; if that throws, the first use of this type fails with
        /// TypeInitializationException.
        /// </summary>
        private static readonly SpcfPattern sPortableRepresentationPattern
            = SpcfPattern.CreateInstance(
                "^"+sPortableStringPattern+"$");


        public SpcfClass()
        {
        }

        /// <summary>
        /// Validates a string against patterns for types.
        /// </summary>
        private static bool IsValidPortableRepresentation(string typeStr)
        {
            // Used as the gate before any parsing. Strings that fail it are rejected with
            // SpcfInvalidTypeStringException before the environment implementation sees them.
            SpcfMatcher lMatcher = sPortableRepresentationPattern.Matcher(typeStr);
            return lMatcher.Find();
        }

        #region Object Utility
        /// <summary>
        /// Wrapper of the method GetClassNameForObject.
        /// </summary>
        /// <param name="o">The object to be tested.</param>
        /// <returns>The class name for the given object.</returns>
        public static string ClassNameForObject( object o )
        {
            // All static members delegate to the single factory-created instance in sClass.
            // Behaviour therefore depends on the environment implementation the factory returns.
            return sClass.GetClassNameForObject( o );
        }
        #endregion

        #region Static Wrappers
        #region Native Types Utility
        /// <summary>
        /// Wrapper of the method DoGetFullName.
        /// </summary>
        /// <param name="c">The given class.</param>
        /// <returns>The fill name of the given class.</returns>
        /// <seealso cref="DoGetFullName(System.Type)" />
        public static string GetFullName(System.Type c)
        {
            return sClass.DoGetFullName( c );
        }

        /// <summary>
        /// Wrapper of the method DoInvokeMethod.
        /// </summary>
        /// <param name="library">The library to which the class belongs.
        /// </param>
        /// <param name="fullClassName">The full name of the class of the object.
        /// </param>
        /// <param name="method">The method to be invoked.</param>
        /// <param name="args">The arguments passed to the method.</param>
        /// <param name="usePortabilityResolver">Boolean value indicating
        /// whether to use the portability names resolver.</param>
        /// <returns>The result returned from the method.</returns>
        /// <seealso cref="DoInvokeMethod(System.String, System.String, System.String, System.Object[], System.Boolean)" />
        public static object InvokeMethod(string library,
            string fullClassName, string method, object[] args,
            bool usePortabilityResolver)
        {
            // Overloads without the flag forward false, so the portability resolver is used only
            // when a caller asks for it.
            return sClass.DoInvokeMethod( library, fullClassName,
                method, args, usePortabilityResolver );
        }

        /// <summary>
        /// Wrapper of the method DoInvokeMethod(System.String, System.String, System.String, System.Object[]).
        /// </summary>
        /// <param name="library">The library to which the class belongs.
        /// </param>
        /// <param name="fullClassName">The full name of the class of the object.
        /// </param>
        /// <param name="method">The method to be invoked.</param>
        /// <param name="args">The arguments passed to the method.</param>
        /// <returns>The result returned from the method.</returns>
        /// <seealso cref="DoInvokeMethod(System.String, System.String, System.String, System.Object[], System.Boolean)" />
        public static object InvokeMethod(string library, string fullClassName,
            string method, object[] args)
        {
            return sClass.DoInvokeMethod( library, fullClassName, method, args,
                                        false );
        }

        /// <summary>
        /// Wrapper of the method DoInvokeMethod(System.Type, System.String, System.Object[]).
        /// </summary>
        /// <param name="type">The given type.</param>
        /// <param name="method">The name of the method to be invoked.</param>
        /// <param name="args">The arguments used to initialize the constructor.</param>
        /// <returns>The result returned by the given method.</returns>
        /// <seealso cref="DoInvokeMethod(System.Type, System.String, System.Object[], System.Boolean)" />
        public static object InvokeMethod(System.Type type, string method,
            object[] args)
        {
            return sClass.DoInvokeMethod( type, method, args, false );
        }

        /// <summary>
        /// Wrapper of the method DoInvokeMethod(System.Type, System.String, System.Object[]).
        /// </summary>
        /// <param name="type">The given type.</param>
        /// <param name="method">The name of the method to be invoked.</param>
        /// <param name="args">The arguments used to initialize the constructor.</param>
        /// <param name="usePortabilityResolver">Boolean value indicating
        /// whether to use the portability names resolver.</param>
        /// <returns>The result returned by the given method.</returns>
        /// <seealso cref="DoInvokeMethod(System.Type, System.String, System.Object[], System.Boolean)" />
        public static object InvokeMethod(System.Type type, string method,
                                          object[] args,
                                          bool usePortabilityResolver)
        {
            return sClass.DoInvokeMethod( type, method, args,
                                        usePortabilityResolver );
        }

        /// <summary>
        /// Wrapper of the method 
        /// DoInvokeMethod(System.Type, System.String, System.Object[],System.Type[],System.Boolean).
        /// </summary>
        /// <param name="type">The given type.</param>
        /// <param name="method">The name of the method to be invoked.</param>
        /// <param name="args">The arguments used to initialize the constructor.</param>
        /// <param name="argTypes">The parameter types of the method to be
        /// invoked.</param>
        /// <param name="usePortabilityResolver">Boolean value indicating
        /// whether to use the portability names resolver.</param>
        /// <returns>The result returned by the given method.</returns>
        /// <seealso cref="DoInvokeMethod(System.Type, System.String, System.Object[], System.Type[], System.Boolean)" />
        public static object InvokeMethod(System.Type type, string method,
                                          object[] args, System.Type[] argTypes,
                                          bool usePortabilityResolver)
        {
            return sClass.DoInvokeMethod( type, method, args, argTypes,
                                        usePortabilityResolver );
        }
        /// <summary>
        /// Wrapper of the method 
        /// DoInvokeMethod(System.Type, System.String, System.Object[],System.Type[],System.Boolean).
        /// </summary>
        /// <param name="type">The given type.</param>
        /// <param name="method">The name of the method to be invoked.</param>
        /// <param name="args">The arguments used to initialize the constructor.</param>
        /// <param name="argTypes">The parameter types of the method to be
        /// invoked.</param>
        /// <returns>The result returned by the given method.</returns>
        /// <seealso cref="DoInvokeMethod(System.Type, System.String, System.Object[], System.Type[], System.Boolean)" />

        public static object InvokeMethod(System.Type type, string method,
                                          object[] args,
                                          System.Type[] argTypes)
        {
            return sClass.DoInvokeMethod( type, method, args, argTypes,
                                        false );
        }

        /// <summary>
        /// Wrapper of the method 
        /// DoInvokeMethod(System.String,System.String,System.String,System.Object[],System.String[],System.Boolean).
        /// </summary>
        /// <param name="library">The library to which the class belongs.
        /// </param>
        /// <param name="fullClassName">The full name of the class of the object.
        /// </param>
        /// <param name="method">The method to be invoked.</param>
        /// <param name="args">The arguments passed to the method.</param>
        /// <param name="argsTypes">The parameter types of the method to be
        /// invoked.</param>
        /// <param name="usePortabilityResolver">Boolean value indicating
        /// whether to use the portability names resolver.</param>
        /// <returns>The result returned from the method.</returns>
        /// <seealso cref="DoInvokeMethod(System.String, System.String, System.String, System.Object[], System.String[], System.Boolean)" />
        public static object InvokeMethod(string library,
            string fullClassName, string method, object[] args,
            string[] argsTypes, bool usePortabilityResolver)
        {
            return sClass.DoInvokeMethod( library, fullClassName,
                method, args, argsTypes, usePortabilityResolver );
        }

        /// <summary>
        /// Wrapper of the method 
        /// DoInvokeMethod(System.String,System.String,System.String,System.Object[],System.String[]).
        /// </summary>
        /// <param name="library">The library to which the class belongs.
        /// </param>
        /// <param name="fullClassName">The full name of the class of the object.
        /// </param>
        /// <param name="method">The method to be invoked.</param>
        /// <param name="args">The arguments passed to the method.</param>
        /// <param name="argsTypes">The parameter types of the method to be
        /// invoked.</param>
        /// <returns>The result returned from the method.</returns>
        /// <seealso cref="DoInvokeMethod(System.String, System.String, System.String, System.Object[], System.String[], System.Boolean)" />
        public static object InvokeMethod(string library, string fullClassName,
            string method, object[] args, string[] argsTypes)
        {
            return sClass.DoInvokeMethod( library, fullClassName, method, args,
                                        argsTypes, false );
        }

        /// <summary>
        /// Wrapper of the method DoGetType.
        /// </summary>
        /// <param name="library">The library which contains the given 
        /// type.</param>
        /// <param name="fullClassName">The full class name of the type.
        /// </param>
        /// <returns>The canonical representation of the given type.</returns>
        /// <seealso cref="DoGetType(System.String, System.String, System.Boolean)" />
        public static System.Type GetType(string library,
            string fullClassName)
        {
            // Passes false for the resolver, unlike GetType(string), which passes true.
            return sClass.DoGetType( library, fullClassName, false );
        }
        #endregion

        #region Encapsulated Types Utility
        /// <summary>
        /// Wrapper of the method DoGetSpcfType.
        /// </summary>
        /// <param name="portableTypeStr">The portable representation of the 
        /// wrapping SpcfClass.
        /// </param>
        /// <returns>The SpcfClass instance encapsulated by the given string.
        /// </returns>
        public static SpcfClass GetSpcfType(string portableTypeStr)
        {
            // Validation comes first, so a malformed string never reaches DoGetSpcfType.
            if ( !IsValidPortableRepresentation( portableTypeStr ) )
            {
                throw new SpcfInvalidTypeStringException( portableTypeStr );
            }

            return sClass.DoGetSpcfType( portableTypeStr );
        }        
        /// <summary> 
        /// Wrapper of the method DoGetType.
        /// </summary>
        /// <param name="portableTypeStr">The portable representation of the 
        /// wrapping SpcfClass.
        /// </param>
        /// <returns>The encapsulated type instance represented by the given
        /// string.
        /// </returns>
        public static System.Type GetType(string portableTypeStr)
        {
            // The null check runs before the regex match, so a null argument fails here rather
            // than inside the matcher.
            SpcfParamValidator.CheckIsNotNull( portableTypeStr,
                "portableTypeStr" );

            if ( !IsValidPortableRepresentation( portableTypeStr ) )
            {
                throw new SpcfInvalidTypeStringException( portableTypeStr );
            }

            // Every exception raised inside this block is wrapped in SpcfClassNotFoundException
            // with the input string as the message. This includes the one thrown a few lines
            // below.
            try
            {
                // Extract the full class name string.

                string fullClassNameIndicator = FullClassNameIndicator;
                // Uses the first occurrence. In a generic string, later occurrences belong to the
                // type parameters.
                int fullClassNameIndicatorLoc = portableTypeStr.IndexOf( fullClassNameIndicator );

                // At least this many characters must follow "FullClassName=". For a 20-character
                // string the indicator must start before index 20 - 14 - 1 = 5.
                int fullClassNameLastSymbolLength = 1;

                if (
                    fullClassNameIndicatorLoc < 0 || fullClassNameIndicatorLoc >= portableTypeStr.Length
                        - fullClassNameIndicator.Length
                        - fullClassNameLastSymbolLength )
                {
                    throw new SpcfClassNotFoundException(
                        "The given class' canonical string representation " +
                            portableTypeStr + "is invalid" );
                }

                // The assembly marker is searched together with its leading ", " so that
                // "AssemblySimpleName=" cannot match at the very start of the string.
                string assemblySimpleNameIndicator = SeparatorIndicator +
                    AssemblySimpleNameIndicator;

                string fullClassName = "";

                // Extract the assembly that the full class name belongs to.
                string assembly = "";

                // LastIndexOf picks the outer type's assembly info, because in generic strings the
                // parameters' assembly info appears earlier. A result of 0 or -1 means no assembly
                // part was found.
                int assemblySimpleNameIndicatorLoc =
                    portableTypeStr.LastIndexOf( assemblySimpleNameIndicator );

                if ( assemblySimpleNameIndicatorLoc > 0 )
                {
                    string copyOfPortableTypeStr =
                        portableTypeStr.Substring( assemblySimpleNameIndicatorLoc );

                    assembly = copyOfPortableTypeStr.Substring
                        ( assemblySimpleNameIndicator.Length );

                    string typeStrWithoutAssembly = portableTypeStr.Substring( 0,
                          assemblySimpleNameIndicatorLoc );

                    // The class name runs from just past "FullClassName=" up to the start of ",
                    // AssemblySimpleName=". For generic types it keeps the "`n[...]" part and any
                    // array suffix.
                    fullClassName = typeStrWithoutAssembly.Substring( fullClassNameIndicatorLoc +
                        fullClassNameIndicator.Length );
                }
                else
                {
                    // Without assembly info, everything after the first 14 characters is taken as
                    // the class name. Assembly stays empty.
                    fullClassName = portableTypeStr.Substring
                        ( fullClassNameIndicator.Length );
                }


                // The portable-string path always passes true for the resolver.
                return sClass.DoGetType( assembly, fullClassName, true );
            }
            catch ( System.Exception e )
            {
                throw new SpcfClassNotFoundException( portableTypeStr,
                    portableTypeStr, e );
            }

        }

        /// <summary>
        /// Gets the portable string who contains the class name and assembly
        /// name information. This method is only used internally.
        /// </summary>
        /// <param name="fullClassName">The full class name of the class.
        /// </param>
        /// <param name="assemblyInfo">The assembly name of the class.
        /// </param>
        /// <returns>The portable representation of the assembly.
        /// </returns>
        public static string PortableRepresentation(string fullClassName,
            string assemblyInfo)
        {
            // Builds the inverse of the string GetType(string) parses: "FullClassName=" + name +
            // ", AssemblySimpleName=" + assemblyInfo. Neither argument is validated here.
            return FullClassNameIndicator + fullClassName
                + SeparatorIndicator + AssemblySimpleNameIndicator + assemblyInfo;
        }

        /// <summary>
        /// Wrapper of the method DoGetType.
        /// </summary>
        /// <param name="library">The library which contains the given 
        /// type.</param>
        /// <param name="fullClassName">The full type name of the type.
        /// </param>
        /// <param name="usePortabilityResolver">Boolean value indicating
        /// whether to use the portability names resolver.</param>
        /// <returns>The canonical representation of the given type.</returns>
        /// <seealso cref="DoGetType(System.String, System.String, System.Boolean)" />
        public static System.Type GetType(string library,
            string fullClassName, bool usePortabilityResolver)
        {
            return sClass.DoGetType( library, fullClassName,
                usePortabilityResolver );
        }

        /// <summary>
        /// Wrapper of the method DoCreateInstanceFromName.
        /// </summary>
        /// <param name="library">The library which contains the given 
        /// type.</param>
        /// <param name="fullClassName">The full type name of the type.
        /// </param>
        /// <returns>Create an instance with the given input.</returns>
        /// <seealso cref="DoCreateInstanceFromName(System.String, System.String, System.Boolean)" />
        public static object CreateInstanceFromName( string library,
            string fullClassName )
        {
            return sClass.DoCreateInstanceFromName( library,
                fullClassName, false );
        }

        /// <summary>
        /// Wrapper of the method DoCreateInstanceFromName.
        /// </summary>
        /// <param name="library">The library which contains the given 
        /// type.</param>
        /// <param name="fullClassName">The full type name of the type.
        /// </param>
        /// <param name="usePortabilityResolver">Boolean value indicating
        /// whether to use the portability names resolver.</param>
        /// <returns>Create an instance with the given input.</returns>
        /// <seealso cref="DoCreateInstanceFromName(System.String, System.String, System.Boolean)" />
        public static object CreateInstanceFromName( string library,
            string fullClassName, bool usePortabilityResolver )
        {
            return sClass.DoCreateInstanceFromName( library,
                fullClassName, usePortabilityResolver );
        }

        /// <summary>
        /// Wrapper of the method DoCreateInstanceFromName.
        /// </summary>
        /// <param name="portableTypeStr">The portable representation of the 
        /// wrapping SpcfClass.
        /// </param>
        /// <returns>Create an instance with the given input.</returns>
        /// <seealso cref="DoCreateInstanceFromName(System.String)" />
        public static object CreateInstanceFromName(string portableTypeStr)
        {
            return sClass.DoCreateInstanceFromName( portableTypeStr );
        }

        /// <summary>
        /// Wrapper of the method DoCreateInstanceFromType.
        /// </summary>
        /// <param name="type">The class of which an instance is created.
        /// </param>
        /// <returns>Create an instance with the given input.</returns>
        /// <seealso cref="DoCreateInstanceFromType(System.Type)" />
        public static object CreateInstanceFromType(System.Type type)
        {
            return sClass.DoCreateInstanceFromType( type );
        }

        /// <summary>
        /// Wrapper of the method DoCreateInstanceFromType.
        /// </summary>
        /// <param name="type">The class of which an instance is created.
        /// </param>
        /// <param name="args">The parameters of the constructor.
        /// </param>
        /// <param name="paramTypes">The types of the paramters.
        /// </param>        
        /// <returns>Create an instance with the given input.</returns>
        /// <seealso cref="DoCreateInstanceFromType(System.Type, System.Object[], System.Type[])" />
        public static object CreateInstanceFromType( System.Type type, object[] args, 
            System.Type[] paramTypes )
        {
            return sClass.DoCreateInstanceFromType( type, args, paramTypes );
        }

        /// <summary>
        /// Wrapper of the method DoAreAssignable.
        /// </summary>
        /// <param name="c1">The class of the first object.</param>
        /// <param name="c2">The class of the second object.</param>
        /// <returns>Boolean value returned by the underlying DoAreAssignable.
        /// </returns>
        /// <seealso cref="DoAreAssignable(System.Type, System.Type)" />
        public static bool AreAssignable(System.Type c1, System.Type c2)
        {
            return sClass.DoAreAssignable( c1, c2 );
        }

        /// <summary>
        /// Wrapper of the method DoAreEqual.
        /// </summary>
        /// <param name="o1">The first object.</param>
        /// <param name="o2">The second object.</param>
        /// <returns>Boolean value returned by the underlying DoAreEqual.
        /// </returns>
        /// <seealso cref="DoAreEqual(System.Object, System.Object)" />
        public static bool AreEqual( object o1, object o2 )
        {
            return sClass.DoAreEqual( o1, o2 );
        }
        #endregion  
      
        #region Utility

        /// <summary>
        /// Wrapper of the method DoCreateAssemblyFullName.
        /// </summary>
        /// <param name="assemblyName">The assembly's simple name.</param>
        /// <param name="typeToUse">The class from which the token will be 
        /// extracted.</param>
        /// <returns>The full assembly name.</returns>
        /// <seealso cref="DoCreateAssemblyFullName(System.String, System.Type)" />
        public static string CreateAssemblyFullName(string assemblyName,
            System.Type typeToUse)
        {
            return sClass.DoCreateAssemblyFullName( assemblyName, typeToUse );
        }

        /// <summary>
        /// Wrapper of the method DoGetTypeAssemblyQualifiedName.
        /// </summary>
        /// <param name="t">The given type.</param>
        /// <returns>The assembly qualified name of the type t.</returns>
        /// <seealso cref="DoGetTypeAssemblyQualifiedName(System.Type)" />
        public static string GetTypeAssemblyQualifiedName(System.Type t)
        {
            return sClass.DoGetTypeAssemblyQualifiedName( t );
        }
        #endregion

        #region Create
        /// <summary>
        /// Wrapper of the method CreateClass.
        /// </summary>
        /// <returns>The encapsulated instance returned by the underlying
        /// CreateClass.</returns>
        /// <seealso cref="SpcfFactory.CreateClass()"/>
        public static SpcfClass CreateInstance()
        {
            return SpcfFactory.Instance.CreateClass();
        }

        /// <summary>
        /// Wrapper of the method CreateClass.
        /// </summary>        
        /// <param name="c">A class encapsulated by an SpcfClass instance.
        /// </param>
        /// <returns>The encapsulated instance returned by the underlying
        /// CreateClass.</returns>
        /// <seealso cref="SpcfFactory.CreateClass(System.Type)"/>
        public static SpcfClass CreateInstance( System.Type c )
        {
            return SpcfFactory.Instance.CreateClass( c );
        }

        /// <summary>
        /// Wrapper of the method CreateClassFromInstance.
        /// </summary>
        /// <param name="classInstance">An object that is an instance
        /// of class System.Type</param>
        /// <returns>The encapsulated instance returned by the underlying
        /// CreateClass.</returns>
        /// <seealso cref="SpcfFactory.CreateClassFromInstance(Object)"/>
        public static SpcfClass CreateInstance( object classInstance )
        {
            return SpcfFactory.Instance.CreateClassFromInstance( classInstance );
        }

		/// <summary> Wrapper of the method CreateClassFromInstance. </summary>
		/// <param name="classInstance">		An object that is an instance of
		/// class System.Type.
		/// 
		/// </param>
		/// <param name="typeParams">		Type parameters.
		/// 
		/// </param>
		/// <returns> The encapsulated instance returned by the underlying
		/// 
		/// CreateClass.
		/// 
		/// </returns>
		/// <seealso cref="SpcfFactory.CreateClassFromInstance(System.Object, SpcfClass[])">
		/// 
		/// </seealso>
        public static SpcfClass CreateInstance(Object classInstance, SpcfClass[] typeParams)
        {
			// A Type passed here is rejected so it is not treated as an ordinary instance. Callers
			// that hold a Type use CreateInstance(System.Type).
			if ( classInstance is Type )
			{
				throw new SpcfIllegalArgumentException( "Input classInstance should not be java.lang.Class or System.Type object." );
			}

			return SpcfFactory.Instance.CreateClassFromInstance(classInstance, typeParams);
        }

        #endregion
        #endregion

        #region Protected

        /// <summary>
        /// These accessors expose the same constants the patterns above are built from.
        /// Implementations that split strings with them stay consistent with what validation
        /// accepts.
        /// </summary>
        protected static string FullClassNameIndicator
        {
            get
            {
                return sFullClassNameIndicator;
            }
        }

        protected static string AssemblySimpleNameIndicator
        {
            get
            {
                return sAssemblySimpleNameIndicator;
            }
        }

        protected static string SeparatorIndicator
        {
            get
            {
                return sSeparatorIndicator;
            }
        }

        protected static string GenericTypeIndicator
        {
            get
            {
                return sGenericTypeIndicator;
            }
        }

        protected static string ArrayTypeIndicator
        {
            get
            {
                return sArrayTypeIndicator;
            }
        }

        protected static string TypeParameterSeparatorIndicator
        {
            get
            {
                return sTypeParameterSeparatorIndicator;
            }
        }

        protected static string GenericTypeStartIndicator
        {
            get
            {
                return sGenericTypeStartIndicator;
            }
        }

        protected static string GenericTypeEndIndicator
        {
            get
            {
                return sGenericTypeEndIndicator;
            }
        }

        protected static string GenericTypeParamStartIndicator
        {
            get
            {
                return sGenericTypeParamStartIndicator;
            }
        }

        protected static string GenericTypeParamEndIndicator
        {
            get
            {
                return sGenericTypeParamEndIndicator;
            }
        }

        /// <summary>
        /// Must match the single-digit arity allowed by sGenericTypeDimensionPattern.
        /// </summary>
        protected static int GenericTypeDimIndicatorLength
        {
            get
            {
                return 1;
            }
        }

        #endregion

        #region Abstracts
        protected abstract string DoGetFullName( System.Type c );

        /// <summary>
        /// Reached from GetSpcfType only after the string has passed the portable pattern.
        /// </summary>
        protected abstract SpcfClass DoGetSpcfType( string portableTypeStr );

        public abstract String PortableRepresentation();

        /// <summary>
        /// The library and fullClassName arguments arrive either directly from callers or as the
        /// split produced by GetType(string), where library may be an empty string.
        /// </summary>
        protected abstract System.Type DoGetType( string library,
            string fullClassName, bool usePortabilityResolver );

        protected abstract object DoCreateInstanceFromName( string portableTypeStr );

        protected abstract object DoCreateInstanceFromName( string library,
            string fullClassName, bool usePortabilityResolver );

        protected abstract string GetClassNameForObject( object o );

        protected abstract object DoInvokeMethod( string library,
            string fullClassName, string method, object[] args,
            bool usePortabilityResolver );


        protected abstract object DoInvokeMethod( System.Type type,
            string method, object[] args,
            bool usePortabilityResolver );



        protected abstract object DoInvokeMethod( string library,
            string fullClassName, string method, object[] args,
            string[] argTypes, bool usePortabilityResolver );

        /// <summary>
        /// Invoke a method dynamically.
        /// </summary>
        /// <param name="type"> The type where the method is defined.</param>
        /// <param name="method">The name of the method.</param>
        /// <param name="args"> The arguments of the method.</param>
        /// <param name="argTypes"> The type of the each arguments. </param>
        /// <param name="usePortabilityResolver"> Whether or not to use
        /// portability resolver. </param>
        /// <returns> The result returned by the method. </returns>
        protected abstract object DoInvokeMethod( System.Type type,
            string method, object[] args, System.Type[] argTypes,
            bool usePortabilityResolver );

        public abstract Object CreateInstanceOfEncapsulatedClass(Object[] args, System.Type[] paramTypes);

        protected abstract object DoCreateInstanceFromType( System.Type type );

        protected abstract object DoCreateInstanceFromType( System.Type type,
            object[] args, System.Type[] paramTypes );

        protected abstract bool DoAreAssignable( System.Type c1, System.Type c2 );

        protected abstract bool DoAreEqual( object o1, object o2 );

        /// <summary>
        /// Equals and GetHashCode are both abstract, so each implementation must keep them
        /// consistent with each other.
        /// </summary>
        public abstract override bool Equals( object obj );

        protected abstract string DoCreateAssemblyFullName( string assemblyName,
            System.Type typeToUse );

        protected abstract string DoGetTypeAssemblyQualifiedName( System.Type t );

        public abstract SpcfConstructor GetDeclaredConstructor(System.Type[] parameterTypes);

        public abstract SpcfConstructor GetConstructor( System.Type[] parameterTypes );

        public abstract SpcfField GetField( string name );

        public abstract SpcfField GetField( string name, bool includeNonPublic );

        public abstract SpcfField GetDeclaredField( string name );


        public abstract SpcfField[] GetFields( bool includeNonPublic );

        public abstract SpcfProperty[] GetProperties( bool includeNonPublic );

		public abstract bool HasAncestorPropertyWithPrivateAccessor(System.String name);

		public abstract SpcfProperty GetAncestorPropertyWithPrivateAccessor(System.String name);

        public abstract SpcfProperty GetProperty( string name, bool includeNonPublic );

        public abstract bool HasProperty( string name, bool includeNonPublic );


        public abstract SpcfProperty GetDeclaredProperty( string name );


        public abstract SpcfProperty GetProperty( string name );

        public abstract override int GetHashCode();

        public abstract SpcfClass GetInterface( string name );




        public abstract SpcfMethod GetMethod( string name, System.Type[] parameterTypes );



        public abstract SpcfMethod GetMethod( string name, bool includeNonPublic, System.Type[] parameterTypes );


        public abstract SpcfMethod GetMethod( string name, bool includeNonPublic, System.Type[] parameterTypes,
            bool usePortabilityResolver );

        public abstract SpcfMethod GetDeclaredMethod( string name, System.Type[] parameterTypes );


        public abstract SpcfMethod GetMethod( string name, System.Type[] parameterTypes,
            bool usePortabilityResolver );


        public abstract SpcfMethod GetDeclaredMethod( string name, System.Type[] parameterTypes,
            bool usePortabilityResolver );


        public abstract SpcfMethod[] GetMethods( bool includeNonPublic );

        public abstract bool IsAbstract();

        public abstract bool IsArray();

        public abstract bool IsAssignableFrom( SpcfClass c );

        public abstract bool IsEnum();

        public abstract bool IsInstance( Object obj );

        public abstract bool IsInterface();


        public abstract bool IsFinal();

        public abstract bool IsPrimitive();

        public abstract bool IsPublic();

        public abstract bool IsSerializable();

        public abstract bool IsGenericType();

        public abstract override String ToString();

        public abstract bool IsSubclassOf( System.Type c );

        public abstract bool IsSameOrSubclassOf( System.Type c );

        public abstract bool IsSubclassOf( SpcfClass c );

        public abstract bool IsSameOrSubclassOf( SpcfClass c );

        public abstract SpcfAnnotation GetAnnotation( System.Type type );

        public abstract bool IsAnnotationPresent( System.Type type );

        public abstract SpcfMethod GetMethodInHierarchy( String name, System.Type[] parameterTypes,
                                                        bool usePortabilityResolver );

        #region properties

        public abstract string FullName { get; }

        public abstract object EncapsulatedClassType { get; set; }

        public abstract System.Type EncapsulatedType { get; set; }

        public abstract SpcfConstructor[] Constructors { get; }

        public abstract SpcfConstructor[] DeclaredConstructors { get; }

        public abstract SpcfClass DeclaringClass { get; }

        public abstract SpcfField[] Fields { get; }

        public abstract SpcfField[] DeclaredFields { get; }

        public abstract SpcfProperty[] Properties { get; }

        public abstract SpcfProperty[] AncestorPropertiesWithPrivateAccessor { get; }

        public abstract SpcfProperty[] DeclaredProperties { get; }

        public abstract SpcfClass[] Interfaces { get; }

        public abstract SpcfMethod[] Methods { get; }

        public abstract SpcfMethod[] DeclaredMethods { get; }

        public abstract SpcfClass SuperClass { get; }

        public abstract string SimpleName { get; }

        public abstract string PackageName { get; }

        public abstract string[] TypeParameters { get; }

        public abstract SpcfClass[] SpcfTypeParameters { get; set; }

        public abstract SpcfAnnotation[] Annotations { get; }

        public abstract SpcfClass ElementType { get; set; }

        public abstract int ArrayRank { get; }
        #endregion
        #endregion
    }
}
