namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Collections.Generic;

    using Intuit.Jalrato.Foundations.Portability;
    using Intuit.Jalrato.Foundations.Portability.Collections;
    using Intuit.Jalrato.Foundations.Portability.Reflect;
    using Intuit.Jalrato.Foundations.Portability.Io;
    using Intuit.Jalrato.Foundations.PortabilitySpecific.Io;

    [Serializable]
    public class SpcfClassImpl : SpcfClass
    {
    /// <summary>This should be the same name as the PortabilityLibrary assembly.</summary>
	    private const string PortabilityLibrary = "Intuit.Jalrato.Foundations.Portability";

        /// <summary>
        /// Assemblies loaded through GetAssembly are cached here for the lifetime of the process,
        /// keyed by name without ".dll".
        /// </summary>
        private static SpcfHashMap<string, Assembly> mAssemblyMap =
            SpcfFactory.Instance.CreateHashMap<string, Assembly>();

        private Type mEncapsulatedType;
        private SpcfClass[] mSpcfTypeParameters;
        private SpcfClass mElementType;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public SpcfClassImpl()
            : base()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="c">The type to encapsulate.</param>
        public SpcfClassImpl(Type c)
        {
            mEncapsulatedType = c;
        }

        /// <summary>
        /// Compares this SpcfClass instance with another object for equality.
        /// </summary>
        /// <returns>True only if the input object is a SpcfClassImpl or a Type that holds
        /// the same encapsulated type as this instance.</returns>
        /// <param name="obj">Object to compare to.</param>
        public override bool Equals(object obj)
        {
            // A wrapper without a type is unequal to everything, including itself. A bare Type is
            // accepted as well as another wrapper, but Type.Equals on the other side does not
            // accept a wrapper, so the comparison is one-sided.
            if (mEncapsulatedType == null)
            {
                return false;
            }
            else if (obj == null)
            {
                return false;
            }
            else if (obj is SpcfClassImpl)
            {
                Type t = ((SpcfClassImpl)obj).ToSpecific();
                if (t == null)
                {
                    return false;
                }
                else
                {
                    return mEncapsulatedType.Equals(t);
                }
            }
            else if (obj is Type)
            {
                return mEncapsulatedType.Equals((Type)obj);
            }

            return false;
        }

        /// <summary>
        ///Returns the name of the class of the object given.
        /// </summary>
        /// <returns>The class name of the object.</returns>
        /// <param name="o">Object to find the class of.</param>
        protected override string GetClassNameForObject(object o)
        {
            SpcfParamValidator.CheckIsNotNull(o, "o");
            return o.GetType().FullName;
        }

        //**************** abstract method implementations
        //  these implement the abstract methods in the base class with the same name
        //    prepended with Do
        //**************************************************************************

        /// <summary>
        ///Invokes a static method in a specified library that is a member of a given class.
        /// </summary>
        /// <returns>Return value of the method.</returns>
        /// <param name="library">
        /// File to find the class in.
        /// </param>
        /// <param name="fullClassName">
        /// The name of the class.
        /// </param>
        /// <param name="method">
        /// The name of the method to invoke.
        /// </param>
        /// <param name="args">
        /// Array of parameters to pass to the method.
        /// </param>
        /// <param name="usePortabilityResolver">
        /// true if this call should use JALRATO's portability resolver
        /// to translate the method name portably,
        ///  or false if these portability conversions should be disabled.
        /// </param>
        protected override object DoInvokeMethod(
           string library, string fullClassName, string method,
                                       object[] args, bool usePortabilityResolver)
        {
            // Static-method call: the class is resolved from the library, and argument types come
            // from the runtime arguments.
            return HandleInvokeMethod(null,
                           library, fullClassName, method, args,
                            null, false, true, usePortabilityResolver);
        }

        /// <summary>
        ///Invokes a static method of a specified type/class.
        /// </summary>
        /// <returns>return value of the method.</returns>
        /// <param name="type">
        /// The class to search in.
        /// </param>
        /// <param name="method">
        /// The name of the method.
        /// </param>
        /// <param name="args">
        /// The arguments to pass to the method when it is invoked.
        /// </param>
        /// <param name="usePortabilityResolver">
        /// true if this call should use JALRATO's portability resolver
        ///  to translate the method name portably,
        ///  or false if these portability conversions should be disabled.
        /// </param>
        protected override object DoInvokeMethod(Type type,
                                      string method,
                                      object[] args, bool usePortabilityResolver)
        {
            // Static-method call on an already known type, so library and class names are unused.
            return HandleInvokeMethod(type, "", "", method, args, null, false, false, usePortabilityResolver);
        }

        /// <summary>
        /// Gets the SpcfClass for the given portable type name.
        /// </summary>
        /// <returns>The SpcfClass encapsulating the type.</returns>
        /// <param name="portableTypeStr">The portable name of the type.</param>
        protected override SpcfClass DoGetSpcfType(string portableTypeStr)
        {
            Type encapsulatedType = SpcfClass.GetType(portableTypeStr);
            SpcfClass spcf = SpcfClass.CreateInstance(encapsulatedType);
            return spcf;
        }

        /// <summary>
        /// Creates a new object and initializes it
        ///  by calling it's default constructor.
        /// </summary>
        /// <returns>A new instance of the class.</returns>
        /// <param name="portableTypeStr">The complete path of the class, e.g. System.String.</param>
        protected override object DoCreateInstanceFromName(string portableTypeStr)
        {
            try
            {
                SpcfClass spcfClass = SpcfClass.GetSpcfType(portableTypeStr);
                // Uses the parameterless constructor through CreateInstanceOfEncapsulatedClass, so
                // strings and primitives come back as default values.
                return spcfClass.CreateInstanceOfEncapsulatedClass(new object[] { }, new Type[] { });
            }
            catch (SpcfClassNotFoundException e)
            {
                // Rethrown as a new exception with the same message, which drops the original
                // stack trace.
                throw new SpcfClassNotFoundException(e.Message);
            }
        }

        /// <summary>
        /// Uses reflection to get a reference to a class defined in the given library.
        /// </summary>
        /// <returns>A reference to the class.</returns>
        /// <param name="library">String which is the library in which the class is located.</param>
        /// <param name="fullClassName">The class to search for.</param>
        /// <param name="usePortabilityResolver">Whether to use the translation table in searching for the class.</param>
        protected override Type DoGetType(
            string library, string fullClassName, bool usePortabilityResolver)
        {
            SpcfParamValidator.CheckIsNotNull(library, "library");
            SpcfParamValidator.CheckIsNotNull(fullClassName, "full class name");
            string fullClassNameInUse = fullClassName;
            if (usePortabilityResolver)
            {
                // Primitive array names are passed through untranslated. Names containing
                // GenericTypeIndicator are translated segment by segment, and all other names are
                // translated as a whole.
                if (!IsJavaPrimitiveArray(fullClassNameInUse))
                {
                    if (!fullClassNameInUse.Contains(GenericTypeIndicator))
                    {
                        fullClassNameInUse = SpcfPortabilityResolver.TranslateTypeFullName(fullClassName);
                    }
                    else
                    {
                        fullClassNameInUse = TranslateFullClassNameInTypeString(fullClassName);
                    }
                }
            }

            // The indicators added by PortableRepresentation must be stripped before the name
            // reaches Type.GetType or Assembly.GetType, which do not recognise them.
            string indicatedClassName = RemoveFullClassNameIndicator(fullClassNameInUse);
            indicatedClassName = RemoveAssemblySimpleNameIndicator(indicatedClassName);
            string assemblyNameInUse;
            Type type;
            try
            {
                assemblyNameInUse = library;
                if (assemblyNameInUse.EndsWith(".dll") || assemblyNameInUse.EndsWith(".Dll"))
                {
                    assemblyNameInUse = assemblyNameInUse.Substring(0, assemblyNameInUse.Length - 4);
                }

                // The first attempt builds an assembly-qualified name from the library string as
                // passed, so a ".dll" suffix stays in the assembly part here. With no library
                // the class is looked up by its name alone.
                string assemblyFullName = library.Length == 0 ? indicatedClassName :
                    Assembly.CreateQualifiedName(library, indicatedClassName);
                type = Type.GetType(assemblyFullName);
                // A null result falls through to the explicit assembly load below instead of
                // failing.
                if (type != null)
                    return type;
            }
            catch (System.IO.FileNotFoundException e)
            {
                throw new SpcfClassNotFoundException(library, indicatedClassName, e);
            }

            // Every shown path in this block either returns a non-null type or throws
            // SpcfClassNotFoundException.
            try
            {
                Assembly assembly = GetAssembly(library);
                type = assembly.GetType(indicatedClassName);
                if (type == null)
                {
                    throw new SpcfClassNotFoundException("cannot find " + indicatedClassName + " in " + library);
                }

                return type;
            }
            catch (System.ArgumentException e)
            {
                throw new SpcfClassNotFoundException(library, indicatedClassName, e);
            }
            catch (System.IO.FileNotFoundException e)
            {
                throw new SpcfClassNotFoundException(library, indicatedClassName, e);
            }
            catch (SpcfArgumentOutOfRangeException e)
            {
                throw new SpcfClassNotFoundException(library, indicatedClassName, e);
            }
        }

        /// <summary>
        /// Finds and loads the assembly for the given library name.
        /// The library name can simply be a file name, with or without the *.dll suffix.
        /// Loaded assemblies are cached.
        /// The assembly is searched for via each of the following:
        /// <div> the assembly load method, using the name without suffix.</div>
        /// <div> loading the file with the .dll suffix.</div>
        /// <div> loading the file from the directory of the executing assembly.</div>
        /// </summary>
        /// <returns>An Assembly object initialized with the given library.</returns>
        /// <param name="library">The name of the library to search for.</param>
        public static Assembly GetAssembly(string library)
        {
            SpcfParamValidator.CheckIsNotNull(library, "library");
            if (library == "")
            {
                throw new SpcfArgumentOutOfRangeException("library", "empty string");
            }

            string fileName = library;
            String libraryWithExtension = library;
            try
            {
                // fileName ends up without the ".dll" suffix and libraryWithExtension with it,
                // whatever the input casing of the suffix. For example, "Foo.DLL" gives fileName
                // "Foo" and libraryWithExtension "Foo.DLL", while "Foo" gives "Foo" and "Foo.dll".
                if (library.ToLower().EndsWith(".dll"))
                {
                    libraryWithExtension = library;
                    fileName = library.Substring(0, library.Length - 4);
                }
                else
                {
                    fileName = library;
                    libraryWithExtension = library + ".dll";
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new SpcfArgumentOutOfRangeException("library", "no valid file name after suffix removed");
            }

            // The input ".dll" leaves an empty fileName, which is rejected here.
            if (fileName == null || fileName.Length == 0)
            {
                throw new SpcfArgumentOutOfRangeException("library", "no valid file name after suffix removed");
            }

            Assembly assembly = null;
            // The cache is keyed by the suffix-free name, so "Foo" and "Foo.dll" share one entry.
            // The map is static and shared by all instances.
            if (mAssemblyMap != null && mAssemblyMap.ContainsKey(fileName))
            {
                assembly = mAssemblyMap.GetItem(fileName);
                if (assembly != null)
                {
                    return assembly;
                }
            }

            try
            {
                // The order is: load by assembly name, then LoadFrom using the file name with
                // suffix relative to the current directory, then LoadFrom next to the executing
                // assembly. Each later attempt runs only when the earlier one throws.
                assembly = Assembly.Load(fileName);
                if (assembly != null)
                {
                    mAssemblyMap.Add(fileName, assembly);
                    return assembly;
                }
            }
            catch (Exception ex)
            {
                /// try ANOTHER way
                try
                {
                    assembly = Assembly.LoadFrom(libraryWithExtension);
                    if (assembly != null)
                    {
                        mAssemblyMap.Add(fileName, assembly);
                        return assembly;
                    }
                }
                catch (Exception eee)
                {
                    try
                    {
                        Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                        // CodeBase is a URI, so it is converted to a local path before the
                        // directory is taken.
                        System.Uri file = new System.Uri(thisExe.CodeBase);
                        string path = Path.GetDirectoryName(file.LocalPath);
                        string assemblyPath = Path.Combine(path, libraryWithExtension);

                        Assembly assembly3 = Assembly.LoadFrom(assemblyPath);
                        if (assembly3 != null)
                        {
                            mAssemblyMap.Add(fileName, assembly3);
                            return assembly3;
                        }
                    }
                    catch (Exception eeee)
                    {
                        // The innermost failure is reported when all three attempts fail; the
                        // outer exceptions are only used if a LoadFrom returns null.
                        throw new SpcfAssemblyNotFoundException(library, eeee);
                    }

                    throw new SpcfAssemblyNotFoundException(library, eee);
                }

                throw new SpcfAssemblyNotFoundException(library, ex);
            }

            throw new SpcfAssemblyNotFoundException("Could not find " + library);
        }

        /// <summary>
        /// Invokes a static method in a specified library that is a member of a given class,
        /// using explicitly given argument types.
        /// This lets the user state that they have done manual conversion on the types to be passed
        /// and they want to use the provided types.
        /// </summary>
        /// <returns>
        /// The result of making the invocation.
        /// </returns>
        /// <param name="library">
        /// The file in which the library resides.
        /// </param>
        /// <param name="fullClassName">
        /// The class name
        /// </param>
        /// <param name="method">
        /// The method name
        /// </param>
        /// <param name="args">
        /// The array of objects which will be passed as parameters in the invocation.
        /// </param>
        /// <param name="argTypes">
        /// An array of strings which are the names of the types of each parameter.
        /// </param>
        /// <param name="usePortabilityResolver">
        /// true if this call should use JALRATO's portability resolver
        /// to translate the method and type names portably,
        /// or false if these portability conversions should be disabled.
        /// </param>
        protected override object DoInvokeMethod(
           string library, string fullClassName, string method,
                                      object[] args,
                                      string[] argTypes,
            bool usePortabilityResolver)
        {
            SpcfParamValidator.CheckIsNotNull(argTypes, "argument types");
            foreach (string s in argTypes)
            {
                SpcfParamValidator.CheckIsNotNull(s, "argTypes array element");
            }

            // Type names are resolved before the call, and an unresolved name becomes a null
            // element that HandleInvokeMethod rejects.
            Type[] typesExplicit = ConvertTypes(argTypes, usePortabilityResolver);
            return HandleInvokeMethod(null,
                           library, fullClassName, method, args,
                           typesExplicit, true, true, usePortabilityResolver);
        }

        /// <summary>
        /// Invokes a static method of a specified type/class, using explicitly given argument types.
        /// This lets the user state that they have done manual conversion on the types to be passed
        /// and they want to use the provided types.
        /// </summary>
        /// <returns>return value of the method.</returns>
        /// <param name="type">
        /// The class to search for the method in.
        /// </param>
        /// <param name="method">
        /// The method name.
        /// </param>
        /// <param name="args">
        /// The array of arguments to pass to the method in the invocation.
        /// </param>
        /// <param name="argTypes">
        /// The types of the parameters of the method.
        /// </param>
        /// <param name="usePortabilityResolver">
        /// Whether to translate the method name portably.
        /// </param>
        protected override object DoInvokeMethod(Type type,
                                      string method,
                                      object[] args,
                                      Type[] argTypes,
            bool usePortabilityResolver)
        {
            // Explicit types are used as given, so overloads whose parameters are base types of
            // the arguments can be selected.
            return HandleInvokeMethod(type, "", "", method, args, argTypes, true, false, usePortabilityResolver);
        }

        /// <summary>
        /// Creates a new object and initializes it
        ///  by calling it's default constructor.  The library
        ///	is the name of the file in which the class with the given full class name can be found.
        /// </summary>
        /// <returns>A new instance of the class.</returns>
        /// <param name="library">The complete path of the file in which the class can be found.</param>
        /// <param name="fullClassName">The complete path of the class, e.g. System.String.</param>
        /// <param name="usePortabilityResolver">Whether to translate the class name portably.</param>
        /// SpcfInstantiationException if the class cannot be instantiated, or if it's a class that cannot
        ///  be instantiated such as an Interface or abstract class
        protected override object DoCreateInstanceFromName(string library,
                                            string fullClassName, bool usePortabilityResolver)
        {
            // This path uses declared constructors, so a non-public parameterless constructor is
            // enough.
            Type classContext = DoGetType(library, fullClassName, usePortabilityResolver);
            if (classContext != null)
            {
                SpcfClass spcfCtxt = SpcfClass.CreateInstance(classContext);
                if (spcfCtxt.IsAbstract() || spcfCtxt.IsInterface())
                {
                    // Abstract types and interfaces are rejected before any constructor is looked
                    // up.
                    throw new SpcfInstantiationException(new Exception());
                }

                // the type's default constructor must have no arguments
                SpcfConstructor spcfCon = spcfCtxt.GetDeclaredConstructor(Type.EmptyTypes);
                if (spcfCon != null)
                {
                    object[] args = new object[0];
                    return spcfCon.Invoke(args);
                }
            }

            try
            {
                string fullClassNameInUse = fullClassName;
                if (usePortabilityResolver)
                {
                    fullClassNameInUse = SpcfPortabilityResolver.TranslateTypeFullName(fullClassName);
                }

                Assembly assembly = GetAssembly(library);
                Type type = assembly.GetType(fullClassNameInUse);
                if (type == null)
                {
                    throw new SpcfClassNotFoundException(fullClassNameInUse);
                }

                if (type.IsAbstract || !type.IsClass)
                {
                    throw new SpcfInstantiationException(new MissingMethodException());
                }

                return assembly.CreateInstance(fullClassNameInUse);
            }
            catch (System.ArgumentNullException anx)
            {
                throw new SpcfArgumentNullException(anx);
            }
            catch (SpcfArgumentNullException e)
            {
                throw e;
            }
            catch (System.MissingMethodException e)
            {
                throw new SpcfClassNoSuchMethodException(e);
            }
        }

        //**************** not abstract methods in base class
        //**************************************************************************

        /// <summary>
        /// Gets or sets the encapsulated type as an object.
        /// </summary>
        public override object EncapsulatedClassType
        {
            get
            {
                return mEncapsulatedType;
            }
            set
            {
                // Assigning something that is not a Type surfaces as SpcfClassCastException. A
                // null value is accepted.
                try
                {
                    mEncapsulatedType = (Type)value;
                }
                catch (System.InvalidCastException e)
                {
                    throw new SpcfClassCastException(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the encapsulated type.
        /// </summary>
        public override Type EncapsulatedType
        {
            get
            {
                return mEncapsulatedType;
            }
            set
            {
                mEncapsulatedType = value;
            }
        }

        /// <summary>
        /// Gets the fully qualified name of the encapsulated type.
        /// </summary>
        public override string FullName
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                return mEncapsulatedType.FullName;
            }
        }

        /// <summary>
        /// Determines whether an instance of the given class can be assigned to a variable of this class.
        /// </summary>
        /// <returns>True if the classes are assignable.</returns>
        /// <param name="toCompare">The class to check for assignability.</param>
        public override bool IsAssignableFrom(SpcfClass toCompare)
        {
            if (mEncapsulatedType == null || toCompare == null)
            {
                return false;
            }
            else
            {
                // The cast requires toCompare to be a SpcfClassImpl; other SpcfClass
                // implementations throw InvalidCastException.
                SpcfClassImpl second = (SpcfClassImpl)toCompare;
                Type secondType = (Type)second.EncapsulatedClassType;
                SpcfParamValidator.CheckIsNotNull(secondType,
                        "encapsulated type of" + toCompare.ToString());
                return mEncapsulatedType.IsAssignableFrom(secondType);
            }
        }

        /// <summary>
        /// Return true if an instance of c2 can be assigned to a variable of type c1.
        /// </summary>
        /// <returns>true if c1 is assignable from c2 otherwise false.</returns>
        /// <param name="c1">The type of the variable.</param>
        /// <param name="c2">The type of the value to assign.</param>
        protected override bool DoAreAssignable(Type c1, Type c2)
        {
            if (c1 == null || c2 == null)
            {
                return false;
            }
            else
                return c1.IsAssignableFrom(c2);
        }

        /// <summary>
        /// Creates a new object of the given type and initializes it
        ///  by calling it's default constructor.
        /// </summary>
        /// <returns>A new instance of the class.</returns>
        /// <param name="type">The type to instantiate.</param>
        protected override object DoCreateInstanceFromType(Type type)
        {
            SpcfParamValidator.CheckIsNotNull(type, "type");
            SpcfClass spcfClassContext = new SpcfClassImpl(type);
            return spcfClassContext.CreateInstanceOfEncapsulatedClass(new object[] { },
                                                            new Type[] { });
        }

        /// <summary>
        ///Creates a new object of the given type and initializes it
        ///  by calling its constructor that has the given set of arguments.
        /// </summary>
        /// <returns>A new instance of the class.</returns>
        /// <param name="type">The type to instantiate.</param>
        /// <param name="args">An array of arguments to pass to the constructor.</param>
        /// <param name="argTypes">The parameter types of the constructor to call.</param>
        protected override object DoCreateInstanceFromType(Type type,
                                             object[] args, Type[] argTypes)
        {
            SpcfParamValidator.CheckIsNotNull(type, "type");
            SpcfClass spcfClassContext = new SpcfClassImpl(type);
            return spcfClassContext.CreateInstanceOfEncapsulatedClass(args, argTypes);
        }

        /// <summary>
        /// Creates a new object of the encapsulated type by calling the declared
        /// constructor with the given parameter types.  Strings are created empty
        /// and primitive types get a default value.
        /// </summary>
        /// <returns>A new instance of the class.</returns>
        /// <param name="args">An array of arguments to pass to the constructor.</param>
        /// <param name="paramTypes">The parameter types of the constructor to call.</param>
        /// SpcfInstantiationException if the class represents an interface or an abstract class.
        public override object CreateInstanceOfEncapsulatedClass(object[] args, Type[] paramTypes)
        {
            SpcfParamValidator.CheckIsNotNull(paramTypes, "parameter types");
            // Strings and primitives bypass constructors entirely, so args and paramTypes are
            // ignored for them, though paramTypes must still be non-null.
            if (mEncapsulatedType.Equals(typeof(String)))
            {
                string s = "";
                return s;
            }
            else if (IsPrimitive())
            {
                return createInstanceOfEncapsulatedPrimitiveType();
            }
            else
            {
                // Abstract types and interfaces are rejected before the constructor lookup, which
                // would otherwise fail with no such constructor.
                if (IsAbstract() || IsInterface())
                {
                    throw new SpcfInstantiationException(new Exception());
                }

                SpcfConstructor constructor = GetDeclaredConstructor(paramTypes);
                return constructor.Invoke(args);
            }
        }

        /// <summary>
        ///Tests if 2 objects have the same type.
        ///Note: This does not mean they have the same reference only that they are the same type.
        /// </summary>
        /// <returns>True if the types are the same otherwise false.</returns>
        /// <param name="o1">The first object to compare.</param>
        /// <param name="o2">The second object to compare.</param>
        protected override bool DoAreEqual(object o1, object o2)
        {
            if (o1 == null || o2 == null)
                return false;
            else
            {
                Type t1 = o1.GetType();
                Type t2 = o2.GetType();
                return t1.Equals(t2);
            }
        }
        
        /// <summary>
        /// Builds the full name of an assembly with the given name, taking the remaining
        /// parts of the name from the assembly that defines the given type.
        /// </summary>
        /// <returns>String representation of the assembly name.</returns>
        /// <param name="assemblyName">
        /// The name of the assembly file.
        /// </param>
        /// <param name="typeToUse">
        /// A type in the assembly whose version, culture and key are used.
        /// </param>
        protected override string DoCreateAssemblyFullName(string assemblyName, Type typeToUse)
        {
            // Keeps the version, culture and public key token of the assembly that defines
            // typeToUse and only replaces its simple name.
            AssemblyName assemblyname = Assembly.GetAssembly(typeToUse).GetName();
            assemblyname.Name = assemblyName;
            return assemblyname.FullName;
        }

        /// <summary>
        ///Gets the assembly qualified name of the type.
        /// </summary>
        /// <returns>The assembly qualified name.</returns>
        /// <param name="t">the type to find the assembly qualified name of</param>
        protected override string DoGetTypeAssemblyQualifiedName(Type t)
        {
            SpcfParamValidator.CheckIsNotNull(t, "input type");
            return t.AssemblyQualifiedName;
        }

        /// <summary>
        ///Gets a string that is the class name within the following
        ///  notation: namespace.ClassName i.e. System.String
        /// </summary>
        /// <returns>String representation of the classes full name.</returns>
        /// <param name="c">The type (class) to find the name of.</param>
        protected override string DoGetFullName(Type c)
        {
            SpcfParamValidator.CheckIsNotNull(c, "input type");
            return c.FullName;
        }

        /// <summary>
        /// Accesses a field in this class.
        /// </summary>
        /// <returns>A SpcfField of this class.</returns>
        /// <param name="name">The name of the field.</param>
        /// <param name="includeNonPublic">
        /// Specifies whether we should find nonpublic fields or not.
        /// Private members are never inherited, so they are never
        /// considered to be in a class other than the class where
        /// they are declared.
        /// </param>
        public override SpcfField GetField(string name, bool includeNonPublic)
        {
            return GetField(name, includeNonPublic, false);
        }

        /// <summary>
        /// Search for a public field.
        /// </summary>
        /// <returns>The field found.</returns>
        /// <param name="name">The name of the field.</param>
        public override SpcfField GetField(string name)
        {
            return GetField(name, false, false);
        }

        /// <summary>
        /// Search for a field declared in this class.
        /// </summary>
        /// <returns>The field found.</returns>
        /// <param name="name">The name of the field.</param>
        public override SpcfField GetDeclaredField(string name)
        {
            return GetField(name, false, true);
        }

        /// <summary>
        /// Gets a public property of this class.
        /// </summary>
        /// <returns>The property that was being searched for.</returns>
        /// <param name="name">The name of the property.</param> 
        public override SpcfProperty GetProperty(string name)
        {
            return GetPropertyInHierarchy(name, false, false, false, true);
        }

        /// <summary>
        /// Gets a property that is declared in this class only.
        /// </summary>
        /// <returns>The property found.</returns>
        /// <param name="name">The name of the declared property to find.</param> 
        public override SpcfProperty GetDeclaredProperty(string name)
        {
            return GetPropertyInHierarchy(name, false, true, false, true);
        }

        /// <summary>
        /// Gets a public method of this class.
        /// </summary>
        /// <returns>The method that was found.</returns>
        /// <param name="name">The name of the method to search for.</param>
        /// <param name="parameterTypes">The parameter types of the method.</param>
        /// <param name="usePortabilityResolver">Should the JALRATO Portability Resolver be used in finding the method.</param>
        public override SpcfMethod GetMethod(string name,
                                 Type[] parameterTypes, bool usePortabilityResolver)
        {
            return GetMethod(name, false, false, parameterTypes, usePortabilityResolver);
        }

        /// <summary>
        /// Gets a method declared in this class.
        /// </summary>
        /// <returns>The method that was found.</returns>
        /// <param name="name">The name of the method to search for.</param>
        /// <param name="parameterTypes">The parameter types of the method.</param>
        /// <param name="usePortabilityResolver">Should the JALRATO Portability Resolver be used in finding the method.</param>
        public override SpcfMethod GetDeclaredMethod(string name,
                                 Type[] parameterTypes, bool usePortabilityResolver)
        {
            return GetMethod(name, false, true, parameterTypes, usePortabilityResolver);
        }

        /// <summary>
        /// Gets a method declared in this class, without portability resolution.
        /// </summary>
        /// <returns>The method found.</returns>
        /// <param name="name">The name of the method to find.</param>
        /// <param name="parameterTypes">An array of the input parameter types that the method to find accepts.</param>
        public override SpcfMethod GetDeclaredMethod(string name, Type[] parameterTypes)
        {
            return GetMethod(name, false, true, parameterTypes, false);
        }

        /// <summary>
        /// Gets a method of this class.
        /// </summary>
        /// <returns>The method found.</returns>
        /// <param name="parameterTypes">Parameter types.</param>
        /// <param name="name">The method name.</param>
        /// <param name="includeNonPublic">
        ///  Specifies whether we should find nonpublic methods or not.
        /// </param>
        /// <param name="usePortabilityResolver">Whether to translate the method name portably.</param>
        public override SpcfMethod GetMethod(string name, bool includeNonPublic,
                                             Type[] parameterTypes, bool usePortabilityResolver)
        {
            return GetMethod(name, includeNonPublic, false, parameterTypes, usePortabilityResolver);
        }

        /// <summary>
        /// Gets a method of this class, without portability resolution.
        /// </summary>
        /// <returns>The method that was found.</returns>
        /// <param name="name">The name of the method to find.</param>
        /// <param name="parameterTypes">The parameter types of the method.</param>
        /// <param name="includeNonPublic">
        ///  Specifies whether we should find nonpublic methods or not.
        /// </param>
        public override SpcfMethod GetMethod(string name, bool includeNonPublic,
                                             Type[] parameterTypes)
        {
            return GetMethod(name, includeNonPublic, false, parameterTypes, false);
        }

        /// <summary>
        /// Gets a public method of this class, without portability resolution.
        /// </summary>
        /// <returns>The method that was found.</returns>
        /// <param name="parameterTypes">An array of types that match the parameter types of the method to find.</param>
        /// <param name="name">The name of the method to find.</param>
        public override SpcfMethod GetMethod(string name, Type[] parameterTypes)
        {
            return GetMethod(name, false, false, parameterTypes, false);
        }

        /// <summary>
        /// Checks if this class represents an abstract class.
        /// </summary>
        /// <returns>True if the class is abstract.</returns>
        public override bool IsAbstract()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            return mEncapsulatedType.IsAbstract;
        }

        /// <summary>
        /// Checks if this class represents an array.
        /// </summary>
        /// <returns>True if the class is an array.</returns>
        public override bool IsArray()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            return mEncapsulatedType.IsArray;
        }

        /// <summary>
        /// Checks if this class represents an enumeration.
        /// </summary>
        /// <returns>True if the class is an enumeration.</returns>
        public override bool IsEnum()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            return mEncapsulatedType.IsEnum;
        }

        /// <summary>
        /// Checks if the given object is an instance of this class.
        /// </summary>
        /// <returns>True if the object is an instance of this class.</returns>
        /// <param name="obj">The object to check.</param>
        public override bool IsInstance(object obj)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            return mEncapsulatedType.IsInstanceOfType(obj);
        }

        /// <summary>
        /// Checks if this class represents an interface.
        /// </summary>
        /// <returns>True if the class represents an interface.</returns>
        public override bool IsInterface()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            return mEncapsulatedType.IsInterface;
        }

        /// <summary>
        /// Determines whether the class is a sealed class in .NET or a final class in Java.
        /// </summary>
        /// <returns>True if the class is final.</returns>
        public override bool IsFinal()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            return mEncapsulatedType.IsSealed;
        }

        /// <summary>
        /// Determines if a class is a primitive type.
        /// </summary>
        /// <returns>True if the class is primitive.</returns>
        public override bool IsPrimitive()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            return mEncapsulatedType.IsPrimitive;
        }

        /// <summary>
        /// Creates a default value of the encapsulated primitive type.
        /// </summary>
        /// <returns>The default value, or null if the type is not a supported primitive type.</returns>
        private object createInstanceOfEncapsulatedPrimitiveType()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            // Only these primitives get a default value. Any other primitive type, for example
            // byte or an unsigned type, gets null.
            if (mEncapsulatedType.Equals(typeof(int)))
            {
                int val = 0;
                return val;
            }
            else if (mEncapsulatedType.Equals(typeof(long)))
            {
                long val = 0L;
                return val;
            }
            else if (mEncapsulatedType.Equals(typeof(short)))
            {
                short val = 0;
                return val;
            }
            else if (mEncapsulatedType.Equals(typeof(float)))
            {
                float val = 0.0f;
                return val;
            }
            else if (mEncapsulatedType.Equals(typeof(double)))
            {
                double val = 0.0;
                return val;
            }
            else if (mEncapsulatedType.Equals(typeof(sbyte)))
            {
                sbyte val = 0;
                return val;
            }
            else if (mEncapsulatedType.Equals(typeof(bool)))
            {
                bool val = false;
                return val;
            }
            else if (mEncapsulatedType.Equals(typeof(char)))
            {
                char val = '\0';
                return val;
            }

            return null;
        }

        /// <summary>
        /// Determines whether the class is public.
        /// </summary>
        /// <returns>true if the class is public, false if it is not.</returns>
        public override bool IsPublic()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            return mEncapsulatedType.IsPublic;
        }

        /// <summary>
        /// Determines whether the class is serializable.
        /// </summary>
        /// <returns>True if the class is serializable otherwise false.</returns>
        public override bool IsSerializable()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            return mEncapsulatedType.IsSerializable;
        }

        /// <summary>
        /// Gets a string representation of this object, for
        /// debugging and other non-programmatic purposes.
        /// </summary>
        /// <returns>Returns the string representation of the encapsulated type, or an empty string if there is none.</returns>
        public override string ToString()
        {
            // An empty string rather than null is returned for an empty wrapper.
            if (mEncapsulatedType == null)
                return "";
            else
                return mEncapsulatedType.ToString();
        }

        /// <summary>
        /// Finds a public constructor that matches the given parameter types.
        /// </summary>
        /// <returns>
        /// Returns the SpcfConstructor object
        /// that matches the given parameter types.
        /// </returns>
        /// <param name="parameterTypes">The parameter types of constructor to find.</param>
        public override SpcfConstructor GetConstructor(Type[] parameterTypes)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            SpcfParamValidator.CheckIsNotNull(parameterTypes, "constructor parameter types");
            foreach (Type t in parameterTypes)
            {
                SpcfParamValidator.CheckIsNotNull(
                    t, "parameterTypes array element");
            }

            try
            {
                ConstructorInfo constructorInfo = null;
                constructorInfo = mEncapsulatedType.GetConstructor(parameterTypes);

                // An exact public match is tried first. Otherwise parameters are compared by
                // simple type name and defining assembly, which accepts generic types that compare
                // unequal.
                if (constructorInfo == null)
                {
                    ConstructorInfo[] cArray = mEncapsulatedType.GetConstructors();
                    constructorInfo = matchConstructorWithGenericParameters(cArray,
                            parameterTypes);
                }

                if (constructorInfo == null)
                {
                    throw new SpcfClassNoSuchMethodException("no such constructor");
                }

                return new SpcfConstructorImpl(constructorInfo);
            }
            catch (System.ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <summary>
        /// Finds a constructor that matches the given parameter types.
        ///  This call will find private constructors.
        /// </summary>
        /// <returns>
        /// Returns the SpcfConstructor object that matches
        /// the given parameter types.
        /// </returns>
        /// <param name="parameterTypes">The parameter types of constructor to find.
        /// </param>
        public override SpcfConstructor GetDeclaredConstructor(Type[] parameterTypes)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            SpcfParamValidator.CheckIsNotNull(parameterTypes, "constructor parameter types");
            foreach (Type t in parameterTypes)
            {
                SpcfParamValidator.CheckIsNotNull(
                    t, "parameterTypes array element");
            }

            try
            {
                ConstructorInfo constructorInfo = null;
                // Non-public instance constructors are included, so private default constructors
                // can be used for instantiation.
                constructorInfo = mEncapsulatedType.GetConstructor(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, parameterTypes, null);
                if (constructorInfo == null)
                {
                    ConstructorInfo[] cArray = mEncapsulatedType.GetConstructors(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    constructorInfo = matchConstructorWithGenericParameters(cArray,
                                parameterTypes);
                }

                if (constructorInfo == null)
                {
                    // Arrays have no declared constructors that match here, so they get a
                    // dedicated instantiation error.
                    if (IsArray())
                    {
                        throw new SpcfInstantiationException(
                            "Cannot instantiate an array.");
                    }

                    throw new SpcfClassNoSuchMethodException("no such constructor");
                }

                return new SpcfConstructorImpl(constructorInfo);
            }
            catch (System.ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <summary>
        /// Returns all of the public constructors of this Spcf class.
        /// </summary>
        public override SpcfConstructor[] Constructors
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                ConstructorInfo[] cArray = mEncapsulatedType.GetConstructors();
                // An empty array is returned for types without public constructors.
                SpcfConstructor[] result = new SpcfConstructorImpl[cArray.Length];
                for (int i = 0; i < cArray.Length; ++i)
                {
                    result[i] = new SpcfConstructorImpl(cArray[i]);
                }

                return result;
            }
        }

        /// <summary>
        /// Returns all of the constructors declared in this Spcf class,
        /// public and non-public.
        /// </summary>
        public override SpcfConstructor[] DeclaredConstructors
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                // DeclaredOnly is redundant for constructors but harmless, since constructors are
                // never inherited.
                ConstructorInfo[] cins = mEncapsulatedType.GetConstructors(
                    BindingFlags.DeclaredOnly
                        | BindingFlags.Instance
                        | BindingFlags.Public
                        | BindingFlags.NonPublic);
                SpcfConstructor[] result = new SpcfConstructorImpl[cins.Length];
                for (int i = 0; i < cins.Length; ++i)
                {
                    result[i] = new SpcfConstructorImpl(cins[i]);
                }

                return result;
            }
        }

        /// <summary>
        /// Returns an object representing the class in which this class is declared,
        /// or null if this is a top-level class.
        /// </summary>
        public override SpcfClass DeclaringClass
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                Type declaringType = mEncapsulatedType.DeclaringType;
                if (declaringType == null)
                {
                    // Top-level types have no declaring type, so null is returned rather than an
                    // empty wrapper.
                    return null;
                }

                return new SpcfClassImpl(declaringType);
            }
        }

        /// <summary>
        /// Returns the fields that this class defines or inherits.
        /// </summary>
        /// <returns>The array of fields.</returns>
        /// <param name="includeNonPublic">True if nonpublic fields should be included
        /// otherwise false if only public fields should be returned.</param> 
        public override SpcfField[] GetFields(bool includeNonPublic)
        {
            return GetFields(includeNonPublic, false);
        }

        /// <summary>
        /// Returns an array of <b>SpcfField</b> objects that represent the
        /// public fields of this class.
        /// This method returns an array with zero elements if there are no fields.
        /// </summary>
        public override SpcfField[] Fields
        {
            get
            {
                return GetFields(false, false);
            }
        }

        /// <summary>
        /// Returns an array of <b>SpcfField</b> objects that reflect all the fields
        /// declared by the class represented by this <b>SpcfClass</b> object.  This includes
        /// public, protected and private fields and ignores inherited fields.
        /// This method returns an array with zero elements if there are no fields.
        /// </summary>
        public override SpcfField[] DeclaredFields
        {
            get
            {
                return GetFields(false, true);
            }
        }

        /// <summary>
        /// Returns an array of <b>SpcfProperty</b> objects that reflect all the properties
        /// declared by the class represented by this <b>SpcfClass</b> object.  This includes
        /// public, protected and private properties and ignores inherited properties.
        /// </summary>
        public override SpcfProperty[] DeclaredProperties
        {
            get
            {
                return GetProperties(false, true);
            }
        }

        /// <summary>
        /// Returns an array of <b>SpcfProperty</b> objects that represent the
        /// public properties of this class.
        /// This method returns an array with zero elements if there are no properties.
        /// </summary>
        public override SpcfProperty[] Properties
        {
            get
            {
                return GetProperties(false, false);
            }
        }

        /// <summary>
        /// Determines if the specified property exists in this class.
        /// </summary>
        /// <returns>
        /// If the indicated property exists in this class, return true,
        /// otherwise false.
        /// </returns>
        /// <param name="includeNonPublic">
        /// Specifies whether we should find nonpublic properties or not.
        /// </param>
        /// <param name="name">
        /// The name of the property.
        /// </param> 
        public override bool HasProperty(string name, bool includeNonPublic)
        {
            return HasPropertyInHierarchy(name, includeNonPublic, false);
        }

        /// <summary>
        /// Determines if the specified property exists in an ancestor class,
        /// and the property has a private accessor.
        /// </summary>
        /// <returns>True if such a property exists.</returns>
        /// <param name="name">The name of the property.</param>
        public override bool HasAncestorPropertyWithPrivateAccessor(string name)
        {
            return HasPropertyInHierarchy(name, true, true);
        }

        /// <summary>
        /// Returns the ancestor property with private accessor for that name.
        /// </summary>
        /// <returns>
        /// The property for this name.
        /// </returns>
        /// <param name="name">
        /// The name of the property.
        /// </param>
        public override SpcfProperty GetAncestorPropertyWithPrivateAccessor(string name)
        {
            return GetPropertyInHierarchy(name, true, false, true, true);
        }

        /// <summary>
        /// Returns the ancestor properties with private accessor.
        /// </summary>
        public override SpcfProperty[] AncestorPropertiesWithPrivateAccessor
        {
            get
            {
                return GetPrivateAncestorProperties();
            }
        }

        /// <summary>
        /// Returns the property with the given name, declared in or inherited by this class.
        /// </summary>
        /// <returns>The property found.</returns>
        /// <param name="includeNonPublic">
        /// Whether non-public properties are included in the search.
        /// </param>
        /// <param name="name">The name of the property.</param> 
        public override SpcfProperty GetProperty(string name, bool includeNonPublic)
        {
            SpcfProperty spcfProperty = GetPropertyInHierarchy(name, includeNonPublic, false, false, true);

            // A property declared in a base class is returned only if at least one of its
            // accessors is inherited by this type.
            if (!spcfProperty.DeclaringClass.Equals(this))
            {
                if (!IsInheritedBy(spcfProperty, EncapsulatedType))
                {
                    throw new SpcfClassNoSuchMethodException("No such property: " + name);
                }
            }

            return spcfProperty;
        }

        /// <summary>
        /// Returns the public and non-public properties from the given class.
        /// </summary>
        /// <returns>The properties of the encapsulated class type.</returns>
        /// <param name="includeNonPublic">A flag indicating whether non-public instance properties should be
        /// included in the result.</param>
        public override SpcfProperty[] GetProperties(bool includeNonPublic)
        {
            SpcfProperty[] plistAll = GetProperties(includeNonPublic, false);

            // Public results need no filtering because every public member is inherited. Only
            // non-public results are filtered to declared or inherited members.
            if (!includeNonPublic)
                return plistAll;

            List<SpcfProperty> plist = new List<SpcfProperty>();
            foreach (SpcfProperty p in plistAll)
            {
                if (p.DeclaringClass.Equals(this)
                        || IsInheritedBy(p, EncapsulatedType))
                {
                    plist.Add(p);
                }
            }

            SpcfProperty[] result = plist.ToArray();
            return result;
        }

        /// <summary>
        /// Calculates all interfaces supported by this class and any
        /// superclasses.
        /// </summary>
        public override SpcfClass[] Interfaces
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                Type[] interfaceArray = mEncapsulatedType.GetInterfaces();
                // Returns an empty array rather than null when there are no interfaces.
                if (interfaceArray == null || interfaceArray.Length == 0)
                {
                    return new SpcfClass[] { };
                }
                else
                {
                    SpcfClass[] returnList = new SpcfClassImpl[interfaceArray.Length];
                    for (int i = 0; i < returnList.Length; i++)
                    {
                        returnList[i] = new SpcfClassImpl(interfaceArray[i]);
                    }

                    return returnList;
                }
            }
        }

        /// <summary>
        /// An override of the GetHashCode method to generate an
        /// appropriate hash code for objects of this class.
        /// </summary>
        /// <returns>The hash code of the encapsulated type, or 0 if there is none.</returns>
        public override int GetHashCode()
        {
            // Uses the wrapped type's hash so that wrappers that are equal under Equals hash
            // alike.
            if (mEncapsulatedType == null)
                return 0;
            else
                return mEncapsulatedType.GetHashCode();
        }

        /// <summary>
        /// Returns the methods defined by the class, including methods inherited from the parent class.
        /// When non public methods are included, only those declared in or inherited by this class are returned.
        /// </summary>
        /// <param name="includeNonPublic">Specifies whether we should find nonpublic methods or not.</param>
        public override SpcfMethod[] GetMethods(bool includeNonPublic)
        {
            SpcfMethod[] mAllList = GetMethods(includeNonPublic, false);

            if (!includeNonPublic)
            {
                return mAllList;
            }
            else
            {
                List<SpcfMethod> mList = new List<SpcfMethod>();
                foreach (SpcfMethod m in mAllList)
                {
                    MethodInfo mInfo = ((SpcfMethodImpl)m).EncapsulatedMethod;
                    if (m.DeclaringClass.Equals(this)
                            || IsInheritedBy(mInfo, EncapsulatedType))
                    {
                        mList.Add(m);
                    }
                }

                SpcfMethod[] result = mList.ToArray();
                return result;
            }
        }

        /// <summary>
        /// Returns the public methods (set, handlers, get's etc.) defined by this .NET
        /// class.
        /// </summary>
        public override SpcfMethod[] Methods
        {
            get
            {
                return GetMethods(false, false);
            }
        }

        /// <summary>
        /// Returns all of the methods that this class declares
        /// including public, protected and private methods.
        /// This method does not include properties
        /// but returns methods that compose properties.
        /// </summary>
        public override SpcfMethod[] DeclaredMethods
        {
            get
            {
                return GetMethods(false, true);
            }
        }

        /// <summary>
        /// Gets this class's superclass, or null if there is none.
        /// </summary>
        public override SpcfClass SuperClass
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                Type t = mEncapsulatedType.BaseType;
                // Interfaces and System.Object have no base type, so null is returned for them.
                if (t == null)
                {
                    return null;
                }
                else
                {
                    SpcfClass retVal = new SpcfClassImpl(t);
                    return retVal;
                }
            }
        }

        /// <summary>
        /// Gets the namespace that this class is defined in.
        /// This is an alternative for the Java method java.lang.Class.getPackageName().
        /// </summary>
        public override string PackageName
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                return mEncapsulatedType.Namespace;
            }
        }

        /// <summary>
        /// Gets the simple name of this class.
        /// </summary>
        public override string SimpleName
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                return mEncapsulatedType.Name;
            }
        }

        /// <summary>
        /// Searches for and returns the interface of this class.
        /// </summary>
        /// <returns>The interface.</returns>
        /// <param name="name">
        /// The name of the interface.
        /// </param>
        public override SpcfClass GetInterface(string name)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            SpcfParamValidator.CheckIsNotNull(name, "interface name");
            // If the interface is not found, the wrapper holds a null type rather than null being
            // returned.
            return new SpcfClassImpl(mEncapsulatedType.GetInterface(name));
        }

        /// <summary>
        /// Returns the encapsulated .NET type.
        /// </summary>
        /// <returns>The encapsulated .NET type.</returns>
        public Type ToSpecific()
        {
            return mEncapsulatedType;
        }

        /// <summary>
        /// Indicates whether the encapsulated .NET type is a generic type.
        /// </summary>
        /// <returns>True if the encapsulated type is a generic type.</returns>
        public override bool IsGenericType()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            return mEncapsulatedType.IsGenericType;
        }

        /// <summary>
        /// Gets or sets the type parameters of this class.  If none were set,
        /// the generic arguments of the encapsulated type are returned, or null
        /// if the type is not generic.
        /// </summary>
        public override SpcfClass[] SpcfTypeParameters
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                // Type parameters that were set explicitly take precedence over the runtime
                // generic arguments. A non-generic type with none set gives null, not an empty
                // array.
                if (mSpcfTypeParameters != null)
                {
                    return mSpcfTypeParameters;
                }
                else if (mEncapsulatedType.IsGenericType)
                {
                    Type[] specificResult = mEncapsulatedType.GetGenericArguments();
                    SpcfClass[] portableResult = new SpcfClassImpl[specificResult.Length];
                    for (int i = 0; i < specificResult.Length; i++)
                    {
                        portableResult[i] = SpcfClass.CreateInstance(specificResult[i]);
                    }

                    return portableResult;
                }

                return null;
            }
            set
            {
                mSpcfTypeParameters = value;
            }
        }

        /// <summary>
        /// Gets or sets the element type of this class.
        /// </summary>
        public override SpcfClass ElementType
        {
            get
            {
                // The element type comes only from the setter and is not derived from the
                // encapsulated type, but a wrapped type is still required.
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                return mElementType;
            }
            set
            {
                mElementType = value;
            }
        }

        /// <summary>
        /// Gets the rank of the array, the number of indices needed to find a given element.
        /// Throws SpcfIllegalArgumentException if the encapsulated type is not an array.
        /// </summary>
        public override int ArrayRank
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                try
                {
                    // GetArrayRank throws ArgumentException for non-array types, which is reported
                    // as an illegal argument.
                    return mEncapsulatedType.GetArrayRank();
                }
                catch (System.ArgumentException)
                {
                    throw new SpcfIllegalArgumentException(
                        "The encapsulated type " + FullName + " is not an array type");
                }
            }
        }

        /// <summary>
        /// Retrieves the names of the generic type arguments of the encapsulated type.
        /// </summary>
        public override string[] TypeParameters
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                Type[] specificResult = mEncapsulatedType.GetGenericArguments();
                string[] portableResult = new string[specificResult.Length];
                for (int i = 0; i < specificResult.Length; i++)
                {
                    portableResult[i] = specificResult[i].ToString();
                }

                return portableResult;
            }
        }

        /// <summary>
        /// Returns true if the encapsulated class is
        /// a subclass of the given class.  Is not the same as IsInstance.
        /// </summary>
        /// <returns>True if this is a subclass of c.</returns>
        /// <param name="c">The class to be a superclass of this.</param> 
        public override bool IsSubclassOf(Type c)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            SpcfParamValidator.CheckIsNotNull(c, "c");
            return mEncapsulatedType.IsSubclassOf(c);
        }

        /// <summary>
        /// Returns true if the encapsulated class is the same
        /// as the given type or inherits from it, otherwise false.
        /// </summary>
        /// <returns>True if this is the same or a subclass of c.</returns>
        /// <param name="c">The class type to check if this class is a subclass of.</param> 
        public override bool IsSameOrSubclassOf(Type c)
        {
            // Equals accepts a bare Type, so the same type counts here.
            return this.Equals(c) || IsSubclassOf(c);
        }

        /// <summary>
        ///Determines whether the encapsulated class is
        /// a subclass of the input class.
        /// </summary>
        /// <returns>True if this is a subclass of c.</returns>
        /// <param name="c">The class to be a superclass of this.</param>
        public override bool IsSubclassOf(SpcfClass c)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            SpcfParamValidator.CheckIsNotNull(c, "c");
            return IsSubclassOf(c.EncapsulatedType);
        }

        /// <summary>
        ///Determines whether the encapsulated class is the same as
        /// the input class or a subclass of it.
        /// </summary>
        /// <returns>True if this is the same or a subclass of c.</returns>
        /// <param name="c">The class to checked if this is a subclass of.</param>
        public override bool IsSameOrSubclassOf(SpcfClass c)
        {
            return this.Equals(c) || IsSubclassOf(c);
        }

        /// <summary>
        /// Returns the file location of the assembly that defines the encapsulated type.
        /// </summary>
        /// <returns>The location of the assembly file.</returns>
        public string LocateSource()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            Type c1 = EncapsulatedType;
            Assembly assembly = Assembly.GetAssembly(c1);
            if (assembly == null)
            {
                throw new SpcfIOException("Cannot find an assembly file that defines " + c1.Name + " class");
            }

            string location = assembly.Location;
            // The location is also written to the console.
            System.Console.WriteLine("location = " + location);
            return location;
        }

        /// <summary>
        /// Copies a resource embedded in the assembly of the encapsulated type
        /// to a target directory, with a new file name.
        /// </summary>
        /// <returns>True if the copy succeeded and false otherwise.</returns>
        /// <param name="resourceName">Name of a file that was a build resource.</param>
        /// <param name="targetDir">SpcfDirectory in which to place the copy, must exist in file system.</param>
        /// <param name="fileName">The simple name of the new file, e.g. hello.txt.</param>
        public bool CopyResource(string resourceName,
                        SpcfDirectory targetDir, string fileName)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            SpcfParamValidator.CheckIsNotNullOrBlankString(fileName, "fileName");
            SpcfParamValidator.CheckIsNotNullOrBlankString(resourceName, "resourceName");
            SpcfParamValidator.CheckIsNotNull(targetDir, "targetDir");
            if (!targetDir.Exists())
            {
                throw new SpcfIllegalArgumentException(targetDir.Path + " does not exist in the file system.");
            }

            Type c1 = EncapsulatedType;
            Assembly assembly = Assembly.GetAssembly(c1);
            if (assembly == null)
            {
                throw new SpcfIOException("Cannot find an assembly file that defines " + c1.Name + " class");
            }

            string[] names = assembly.GetManifestResourceNames();
            // The target path is built with the platform separator, and any existing file at that
            // path is opened for writing.
            string targetPATH = targetDir.Path + SpcfSystem.FileSeparator + fileName;

            foreach (string name in names)
            {
                // Matching is by suffix, so the first manifest resource whose name ends with
                // resourceName is copied, even if several do.
                if (name.EndsWith(resourceName))
                {
                    Stream sreader = assembly.GetManifestResourceStream(name);
                    SpcfStream writer = SpcfFile.OpenForBinaryWriting(targetPATH);
                    // Content is copied byte for byte, so line terminators and binary data stay.
                    sreader.CopyTo(new SpcfNativeStream(writer));

                    writer.Flush();
                    writer.Close();
                    sreader.Close();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns a portable string representation of the full name of the indicated class
        /// together with the full name of the assembly that defines it.
        /// </summary>
        /// <returns>The portable representation.</returns>
        public override string PortableRepresentation()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");

            Type c1 = EncapsulatedType;
            Assembly assembly = Assembly.GetAssembly(c1);
            if (assembly == null)
            {
                throw new SpcfIOException("Cannot find an assembly file that defines " + c1.Name + " class");
            }

            AssemblyName assemblyname = assembly.GetName();
            // This is the assembly's full display name, so the version, culture and key are
            // included after the indicator.
            string assemblyFullName = assemblyname.FullName;
            // The class name is passed through IndicateFullClassName so that each nested generic
            // argument also carries its indicators.
            string fullClassName = IndicateFullClassName(FullName);

            SpcfStringBuilder sb = SpcfStringBuilder.CreateInstance();
            sb.Append(fullClassName);
            sb.Append(SpcfClass.SeparatorIndicator);
            sb.Append(SpcfClass.AssemblySimpleNameIndicator);
            sb.Append(assemblyFullName);
            return sb.ToString();
        }

        /// <summary>
        /// Appends the appropriate full class name indicator to the string.
        /// </summary>
        /// <returns>The full class name.</returns>
        /// <param name="classFullName">The name of the class.</param>
        private string IndicateFullClassName(string classFullName)
        {
            string retStr = "";
            int firstIndexOfDoubleBracket = classFullName.IndexOf("[[");
            int min = 1;
            // An index below 1 means either no "[[" or one at the very start, and both are treated
            // as non-generic names that only need the leading indicator.
            if (firstIndexOfDoubleBracket < min)
            { // default or not generic type
                retStr = SpcfClass.FullClassNameIndicator + classFullName;
            }
            else
            {  // generic type
                retStr = indicateGenericClassFullName(classFullName);
            }

            // Strips the assembly details from each type name and appends them at the end, each
            // prefixed with AssemblySimpleNameIndicator. The loop walks backwards from the last ",
            // Version=" occurrence so that the innermost generic argument is handled last and its
            // block ends up first in indStr.
            int assemblyVersionIndex = retStr.LastIndexOf(", Version=");
            if (assemblyVersionIndex < 0)
                return retStr;
            // number of , after version because assembly name,
            //       version, culture and styltoken
            string tmp = retStr;
            string indStr = "";

            // Add to assembly attibutes backwards due to
            //   .Net convention to list assembly version first
            while (assemblyVersionIndex > 0)
            {
                // versionPart is everything from ", Version=" onward. The text between the preceding
                // ", " and that point is the assembly name, so both together form one assembly
                // block.
                string versionPart = tmp.Substring(assemblyVersionIndex);
                string beforeVersion = tmp.Substring(0, assemblyVersionIndex);
                int lastCommaIndex = beforeVersion.LastIndexOf(", ");
                // If no ", " precedes the version, tmp and assemblyVersionIndex are left unchanged
                // in this iteration.
                if (lastCommaIndex > 0)
                {
                    indStr = SpcfClass.AssemblySimpleNameIndicator
                           + beforeVersion.Substring(lastCommaIndex + 2)
                           + versionPart
                           + indStr;
                    // tmp keeps the trailing ", " so that the next LastIndexOf searches only the
                    // text before the block that was just moved.
                    tmp = beforeVersion.Substring(0, lastCommaIndex + 2);
                    assemblyVersionIndex = tmp.LastIndexOf(", Version=");
                }
            }

            string result = tmp + indStr;
            return result;
        }

        /// <summary>
        /// Appends the appropriate full class name indicator to a generic.
        /// </summary>
        /// <returns>The full class name.</returns>
        /// <param name="classFullName">The name of the class.</param>
        private static string indicateGenericClassFullName(string classFullName)
        {
            string retStr = "";
            string completeClassName = SpcfClass.FullClassNameIndicator;
            int firstIndexOfDoubleBracket = classFullName.IndexOf("[[");
            // A name with no "[[" is returned without even the leading indicator;
            // IndicateFullClassName only calls this for generic names.
            if (firstIndexOfDoubleBracket < 0)
                return classFullName;
            string firstRawStr = classFullName.Substring(0, firstIndexOfDoubleBracket + 1);
            completeClassName += firstRawStr;
            string remainingStr = classFullName.Substring(firstIndexOfDoubleBracket + 1);
            int indexOfSingleBracket = remainingStr.IndexOf("[");
            while (indexOfSingleBracket >= 0 && remainingStr.Length > 1)
            {
                string throughBracket = remainingStr.Substring(0, indexOfSingleBracket + 1);
                string restOfRemainingStr = remainingStr.Substring(indexOfSingleBracket + 1);
                // A "[" followed directly by "]" or "[" does not start a type name, so both
                // characters are copied together before the indicator is inserted.
                if (restOfRemainingStr.StartsWith("]") || restOfRemainingStr.StartsWith("["))
                {
                    if (restOfRemainingStr.Length > 1)
                    {  // truly have more generics
                        throughBracket = remainingStr.Substring(0, indexOfSingleBracket + 2);
                        restOfRemainingStr = remainingStr.Substring(indexOfSingleBracket + 2);
                        completeClassName = completeClassName + throughBracket
                                + SpcfClass.FullClassNameIndicator;

                        remainingStr = restOfRemainingStr;
                        // The search restarts at an offset into the shortened remainder, not at
                        // zero.
                        indexOfSingleBracket = remainingStr.IndexOf("[", indexOfSingleBracket + 2);
                    }
                    else if (restOfRemainingStr.Length == 1 && restOfRemainingStr.StartsWith("]"))
                    {  // last closing bracket
                        return completeClassName + remainingStr;
                    }
                }
                else
                {
                    completeClassName = completeClassName + throughBracket
                            + SpcfClass.FullClassNameIndicator;

                    remainingStr = restOfRemainingStr;
                    indexOfSingleBracket = remainingStr.IndexOf("[");
                }
            }

            retStr = completeClassName + remainingStr;
            return retStr;
        }

        /// <summary>
        /// Finds a constructor in the list that has the same number of parameters as given, and whose
        /// parameter types have the same names and assemblies as the given parameter types.
        /// </summary>
        /// <returns>ConstructorInfo with same parameters, or null if there is none.</returns>
        /// <param name="cArray">An array containing constructors.</param>
        /// <param name="parameterTypes">The parameters.</param>
        protected ConstructorInfo matchConstructorWithGenericParameters(
            ConstructorInfo[] cArray, Type[] parameterTypes)
        {
            // Returns the first constructor in array order whose parameters match by count, simple
            // name and assembly. Two types with the same name in different namespaces of one
            // assembly are not told apart.
            ConstructorInfo constructorInfo = null;
            foreach (ConstructorInfo constructor in cArray)
            {
                ParameterInfo[] pArray = constructor.GetParameters();
                if (parameterTypes.Length == pArray.Length)
                {
                    bool match = true;
                    for (int k = 0; k < pArray.Length; k++)
                    {
                        Type pType = pArray[k].ParameterType;
                        Type cType = parameterTypes[k];
                        if (pType.Name != cType.Name)
                        {
                            match = false;
                            break;
                        }

                        if (!(pType.Assembly).Equals(cType.Assembly))
                        {
                            match = false;
                            break;
                        }
                    }

                    if (match)
                    {
                        constructorInfo = constructor;
                        break;
                    }
                }
            }

            return constructorInfo;
        }

        /// <summary>
        /// Finds a method in the list with one of the given names whose parameter types have
        /// the same names and assemblies as the given parameter types.
        /// </summary>
        /// <returns>The matching method, or null if there is none.</returns>
        /// <param name="mArray">An array of methods.</param>
        /// <param name="parameterTypes">The parameter types to be matched.</param>
        /// <param name="name">
        /// The method name.
        /// </param>
        /// <param name="newName">
        /// The alternative method name.
        /// </param>
        protected MethodInfo matchMethodWithGenericParameters(
            MethodInfo[] mArray, Type[] parameterTypes, string name, string newName)
        {
            MethodInfo methodInfo = null;
            foreach (MethodInfo method in mArray)
            {
                // Only methods named name or newName are compared. The result is the first one in
                // array order whose parameter count, names and assemblies all match.
                if (method.Name == name || method.Name == newName)
                {
                    ParameterInfo[] pArray = method.GetParameters();
                    bool match = false;
                    if (parameterTypes.Length == pArray.Length)
                    {
                        match = true;
                        for (int k = 0; k < pArray.Length; k++)
                        {
                            Type pType = pArray[k].ParameterType;
                            Type cType = parameterTypes[k];
                            if (pType.Name != cType.Name)
                            {
                                match = false;
                            }

                            if (!(pType.Assembly).Equals(cType.Assembly))
                                match = false;
                        }
                    }

                    if (match)
                    {
                        methodInfo = method;
                    }
                }

                if (methodInfo != null)
                    break;
            }

            return methodInfo;
        }

        /// <summary>
        /// Retrieves an array of <b>SpcfAnnotation</b> objects, one for each custom
        /// attribute of this class, including inherited ones.
        /// If there are no attributes this returns an array of size zero.
        /// </summary>
        public override SpcfAnnotation[] Annotations
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                // Passing true includes attributes inherited from base classes.
                Object[] atts = mEncapsulatedType.GetCustomAttributes(true);
                SpcfAnnotation[] ret = new SpcfAnnotation[atts.Length];
                for (int i = 0; i < atts.Length; i++)
                {
                    ret[i] = new SpcfAnnotationImpl((Attribute)atts[i]);
                }

                return ret;
            }
        }

        /// <summary>
        /// Gets the <b>SpcfAnnotation</b> of this class whose type is the given type.
        /// Returns null if this attribute is not defined for the class.
        /// </summary>
        /// <returns>
        /// an SpcfAnnotation object that is associated with this class
        /// </returns>
        /// <param name="type">The attribute type to look for.</param>
        public override SpcfAnnotation GetAnnotation(System.Type type)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            SpcfParamValidator.CheckIsNotNull(type, "type");
            SpcfAnnotation[] annotations = Annotations;
            foreach (SpcfAnnotation attr in annotations)
            {
                // The attribute type must equal the given type exactly; subclasses of it do not
                // match.
                if (attr.AnnotationType().Equals(type))
                {
                    return attr;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets a boolean value indicating whether there is an
        /// annotation of the specified type on this class.
        /// </summary>
        /// <param name="type">
        /// the type of annotation to check for.
        /// </param>
        /// <returns>
        /// true if an annotation of the specified type is present.
        /// </returns>
        public override bool IsAnnotationPresent(System.Type type)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            SpcfParamValidator.CheckIsNotNull(type, "type");
            if (GetAnnotation(type) == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the binding flags.
        /// </summary>
        /// <returns>The binding flags desired in the GetMember call</returns>
        /// <param name="includeNonPublic">
        /// Specifies whether we should find nonpublic members or not.
        /// </param>
        /// <param name="declaredOnly">
        /// Whether to exclude members inherited from a superclass in the search.
        /// </param>
        private BindingFlags GetBindingFlags(
            bool includeNonPublic, bool declaredOnly)
        {
            // declaredOnly always includes non-public members, whatever includeNonPublic says.
            // Otherwise FlattenHierarchy adds inherited public and protected static members, which
            // the runtime omits by default.
            BindingFlags memberFlags;
            if (declaredOnly)
            {
                memberFlags = BindingFlags.DeclaredOnly
                                    | BindingFlags.Instance
                                    | BindingFlags.Static
                                    | BindingFlags.Public
                                    | BindingFlags.NonPublic;
            }
            else if (includeNonPublic)
            {
                memberFlags = BindingFlags.Instance
                                    | BindingFlags.Static
                                    | BindingFlags.Public
                                    | BindingFlags.NonPublic
                                    | BindingFlags.FlattenHierarchy;
            }
            else
            {
                memberFlags = BindingFlags.Instance
                                    | BindingFlags.Static
                                    | BindingFlags.Public
                                    | BindingFlags.FlattenHierarchy;
            }

            return memberFlags;
        }

        /// <summary>
        /// Converts the given type names to types, so that the
        /// precise method intended by the user can be identified.
        /// </summary>
        /// <returns>Array of types for the passed arguments.</returns>
        /// <param name="argTypes">
        /// The names of the argument types.
        /// </param>
        /// <param name="usePortabilityResolver">
        /// Whether to translate the type names portably.
        /// </param>
        private Type[] ConvertTypes(string[] argTypes, bool usePortabilityResolver)
        {
            Type[] result = null;
            if (argTypes == null)
            {
                result = new Type[] { };
            }
            else
            {
                string resolvedName = "";
                int argTypesLen = argTypes.Length;
                result = new Type[argTypesLen];
                for (int i = 0; i < argTypesLen; i++)
                {
                    if (usePortabilityResolver)
                    {
                        resolvedName = SpcfPortabilityResolver.TranslateTypeFullName(argTypes[i]);
                    }
                    else
                    {
                        resolvedName = argTypes[i];
                    }

                    Type tmpRes = Type.GetType(resolvedName);
                    // Type.GetType only searches the calling assembly and core library without an
                    // assembly name, so names that start with the portability library's namespace
                    // are looked up in that assembly explicitly.
                    if (tmpRes == null
                        && resolvedName.IndexOf(PortabilityLibrary) == 0)
                    {
                        Assembly assembly = GetAssembly(PortabilityLibrary + ".dll");
                        tmpRes = assembly.GetType(resolvedName);
                    }

                    // An unresolved name leaves a null element. The explicit-type invoke path then
                    // rejects it in HandleInvokeMethod.
                    result[i] = tmpRes;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets all the properties for the .NET environment.
        /// </summary>
        /// <returns>A list of properties.</returns>
        /// <param name="includeNonPublic">
        /// Specifies whether we should find nonpublic properties or not.
        /// </param>
        /// <param name="declaredOnly">Whether only properties declared in this class are returned.</param>
        protected SpcfProperty[] GetProperties(
         bool includeNonPublic, bool declaredOnly)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            BindingFlags memberFlags = GetBindingFlags(includeNonPublic, declaredOnly);

            PropertyInfo[] pArray = mEncapsulatedType.GetProperties(memberFlags);
            if (pArray == null || pArray.Length == 0)
            {
                return new SpcfProperty[] { };
            }

            // Each PropertyInfo gets its own new wrapper, so identity comparison between calls
            // does not hold.
            SpcfProperty[] retArray = new SpcfPropertyImpl[pArray.Length];
            for (int i = 0; i < retArray.Length; i++)
            {
                retArray[i] = new SpcfPropertyImpl(pArray[i]);
            }

            return retArray;
        }

        /// <summary>
        /// Gets the private ancestor properties for the .NET environment.
        /// </summary>
        /// <returns>A list of properties.</returns>
        protected SpcfProperty[] GetPrivateAncestorProperties()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            if (SuperClass == null)
            {
                return new SpcfProperty[] { };
            }
            else
            {
                // Compute ret array, ignoring ancestors with same name and type
                //   as anything returned by the ret array
                SpcfProperty[] myPropList = DeclaredProperties;
                List<SpcfProperty> myPropGoodList =
                    new List<SpcfProperty>();
                List<SpcfProperty> propGoodList =
                    new List<SpcfProperty>();
                for (int i = 0; i < myPropList.Length; i++)
                {
                    myPropGoodList.Add(myPropList[i]);
                }

                BindingFlags flag = BindingFlags.DeclaredOnly
                                    | BindingFlags.Instance
                                    | BindingFlags.Static
                                    | BindingFlags.Public
                                    | BindingFlags.NonPublic;

                SpcfClass superCxt = SuperClass;
                while (superCxt != null)
                {
                    PropertyInfo[] pArray = superCxt.EncapsulatedType.GetProperties(flag);
                    foreach (PropertyInfo pInfo in pArray)
                    {
                        SpcfPropertyImpl spcfP = new SpcfPropertyImpl(pInfo);
                        SpcfProperty prop = spcfP;
                        SpcfMethod getMeth = spcfP.GetGetMethod(
                            true);
                        SpcfMethod setMeth = spcfP.GetSetMethod(
                            true);
                        bool hasNonInheritedAccessor = false;
                        // The property counts as having a private accessor when either accessor is
                        // not inherited. The setter is only checked if the getter did not already
                        // decide this.
                        if (getMeth != null)
                        {
                            MethodInfo methInfo =
                                ((SpcfMethodImpl)getMeth).EncapsulatedMethod;
                            hasNonInheritedAccessor = !IsInheritedBy(methInfo,
                                    EncapsulatedType);
                        }

                        if (!hasNonInheritedAccessor && setMeth != null)
                        {
                            MethodInfo methInfo =
                                ((SpcfMethodImpl)setMeth).EncapsulatedMethod;
                            hasNonInheritedAccessor = !IsInheritedBy(methInfo,
                                    EncapsulatedType);
                        }

                        if (hasNonInheritedAccessor)
                        {
                            if (!spcfP.MatchesNameAndType(myPropGoodList))
                            {
                                if (!spcfP.MatchesNameAndType(propGoodList))
                                {
                                    propGoodList.Add(prop);
                                }
                            }
                        }
                    }

                    superCxt = superCxt.SuperClass;
                }

                SpcfProperty[] retArray = new SpcfProperty[propGoodList.Count];
                int cnt = 0;
                foreach (SpcfProperty p in propGoodList)
                {
                    retArray[cnt++] = p;
                }

                return retArray;
            }
        }

        /// <summary>
        /// Calculates whether a property exists in this class with the given name.
        /// This method is designed for nesting within another method.
        /// </summary>
        /// <returns>True if the property has been found.</returns>
        /// <param name="name">The name of the property.</param>
        /// <param name="includeNonPublic">
        /// Specifies whether we should find nonpublic properties or not.
        /// </param>
        /// <param name="onlyPrivateAncestor">
        /// True if only an ancestor property with private accessors is respected.
        /// </param>
        protected bool HasPropertyInHierarchy(
            string name, bool includeNonPublic, bool onlyPrivateAncestor)
        {
            try
            {
                SpcfProperty prop = GetPropertyInHierarchy(
                        name, includeNonPublic, false, onlyPrivateAncestor, false);
                return prop != null;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Calculates the property with this name in this class.
        /// This method is designed for nesting within another method.
        /// </summary>
        /// <returns>The property that is found.</returns>
        /// <param name="name">The name of the property.</param>
        /// <param name="includeNonPublic">
        /// Specifies whether we should find nonpublic properties or not.
        /// </param>
        /// <param name="declaredOnly">
        /// Specifies whether we should find properties only in the current object.
        /// </param>
        /// <param name="onlyPrivateAncestor">
        /// Specifies whether only an ancestor property with private accessors is searched for.
        /// </param>
        /// <param name="throwException">Whether to throw an exception under some circumstances.</param>
        protected SpcfProperty GetPropertyInHierarchy(
            string name, bool includeNonPublic,
                                bool declaredOnly,
                                bool onlyPrivateAncestor,
                                bool throwException)
        {
            if (throwException)
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
                SpcfParamValidator.CheckIsNotNull(name, "property name");
            }
            else
            {
                // The non-throwing form returns null instead of validating, which
                // HasPropertyInHierarchy relies on.
                if (mEncapsulatedType == null)
                    return null;
                if (name == null)
                    return null;
            }

            // Searching for a private-accessor ancestor property forces a declared-only lookup on
            // this type. Finding the name here means it is not an ancestor-only property, so the
            // result is cleared.
            if (onlyPrivateAncestor)
            {
                declaredOnly = true;
            }

            BindingFlags memberFlags = GetBindingFlags(includeNonPublic, declaredOnly);

            PropertyInfo found = mEncapsulatedType.GetProperty(name, memberFlags);

            if (onlyPrivateAncestor)
            {
                if (found != null)
                {
                    found = null;
                }
                else
                {
                    if (SuperClass == null)
                    {
                        found = null;
                    }
                    else
                    {
                        memberFlags = BindingFlags.DeclaredOnly
                                | BindingFlags.Instance
                                | BindingFlags.Static
                                | BindingFlags.Public
                                | BindingFlags.NonPublic;
                        SpcfClass superCxt = SuperClass;
                        // Walks up the ancestors and stops at the first declared property with
                        // this name that has an accessor this type does not inherit.
                        while (superCxt != null)
                        {
                            found = superCxt.EncapsulatedType.GetProperty(name, memberFlags);
                            if (found != null)
                            {
                                SpcfPropertyImpl scp = new SpcfPropertyImpl(found);
                                SpcfMethod getMeth = scp.GetGetMethod(true);
                                SpcfMethod setMeth = scp.GetSetMethod(true);
                                bool hasNonInheritedAccessor = false;
                                if (getMeth != null)
                                {
                                    MethodInfo methInfo =
                                        ((SpcfMethodImpl)getMeth).EncapsulatedMethod;
                                    hasNonInheritedAccessor = !IsInheritedBy(methInfo,
                                            EncapsulatedType);
                                }

                                if (!hasNonInheritedAccessor && setMeth != null)
                                {
                                    MethodInfo methInfo =
                                        ((SpcfMethodImpl)setMeth).EncapsulatedMethod;
                                    hasNonInheritedAccessor = !IsInheritedBy(methInfo,
                                            EncapsulatedType);
                                }

                                if (hasNonInheritedAccessor)
                                {
                                    break;
                                }
                            }

                            superCxt = superCxt.SuperClass;
                        }
                    }
                }
            }

            if (found != null)
            {
                return new SpcfPropertyImpl(found);
            }

            if (throwException)
            {
                throw new SpcfClassNoSuchMethodException("No such property: " + name);
            }

            return null;
        }

        //**************** implementation methods
        //**************** these methods are not in the base class
        //**************************************************************************

        /// <summary>
        /// Accesses a field in this class.
        /// All of the other getField methods in this class wrap this method.
        /// </summary>
        /// <returns>The field that is being found.</returns>
        /// <param name="name">The name of the field.</param>
        /// <param name="includeNonPublic">
        /// Specifies whether we should find nonpublic fields or not.
        /// Private members are never inherited, so they are never
        /// considered to be in a class other than the class where
        /// they are declared.
        /// </param>
        /// <param name="declaredOnly">
        /// Whether only fields declared in this class are searched.
        /// </param>
        protected SpcfField GetField(string name,
                bool includeNonPublic, bool declaredOnly)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            SpcfParamValidator.CheckIsNotNull(name, "field name");
            BindingFlags memberFlags = GetBindingFlags(includeNonPublic, declaredOnly);

            // With non-public flags, the runtime can return base members that this type cannot
            // access. The declaring-type and inheritance check drops them, so those names report
            // no such field.
            FieldInfo fInfo = mEncapsulatedType.GetField(name, memberFlags);
            if (fInfo == null
                    || (!fInfo.DeclaringType.Equals(EncapsulatedType)
                       && !IsInheritedBy(fInfo, EncapsulatedType)))
            {
                throw new SpcfClassNoSuchFieldException("no such field" + name);
            }

            return new SpcfFieldImpl(fInfo);
        }

        /// <summary>
        /// Returns the fields declared in or inherited by the class
        /// that this SpcfClass represents.
        /// </summary>
        /// <returns>The fields.</returns>
        /// <param name="includeNonPublic">
        /// Whether to include nonpublic fields in the search.
        /// Private members are never inherited, so they are never
        /// considered to be in a class other than the class where
        /// they are declared.
        /// </param>
        /// <param name="declaredOnly">
        /// Whether only fields declared in this class are returned.
        /// </param>
        public SpcfField[] GetFields(bool includeNonPublic, bool declaredOnly)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");

            BindingFlags memberFlags = GetBindingFlags(includeNonPublic, declaredOnly);

            FieldInfo[] fArray = mEncapsulatedType.GetFields(memberFlags);
            List<FieldInfo> flist = new List<FieldInfo>();
            foreach (FieldInfo f in fArray)
            {
                // Same filter as GetField: members from base classes survive only if this type
                // inherits them.
                if (f.DeclaringType.Equals(EncapsulatedType)
                    || IsInheritedBy(f, EncapsulatedType))
                {
                    flist.Add(f);
                }
            }

            SpcfField[] ret = new SpcfField[flist.Count];
            for (int i = 0; i < flist.Count; i++)
            {
                ret[i] = new SpcfFieldImpl(flist[i]);
            }

            return ret;
        }

        /// <summary>
        /// Returns a method with the given name and parameter types, declared in or
        /// inherited by this class.  If no method is found with the name, the name is
        /// retried with a get_/set_ style prefix, and then by matching parameter type names.
        /// Throws SpcfClassNoSuchMethodException if no method is found.
        /// </summary>
        /// <returns>
        /// Returns a portable SpcfMethod that matches the given name and parameter types.
        /// </returns>
        /// <param name="name">The name of the method.</param>
        /// <param name="includeNonPublic">
        /// Specifies whether we should find nonpublic methods or not.
        /// </param>
        /// <param name="declaredOnly">Whether this is to be a declared method or not.</param>
        /// <param name="parameterTypes">An array of parameter types.</param>
        /// <param name="usePortabilityResolver">Whether to use the translation file in the search for the method.</param>
        protected SpcfMethod GetMethod(string name,
                bool includeNonPublic, bool declaredOnly,
                                 Type[] parameterTypes, bool usePortabilityResolver)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");
            SpcfParamValidator.CheckIsNotNull(name, "method name");
            SpcfParamValidator.CheckIsNotNull(parameterTypes, "parameter types");

            foreach (Type t in parameterTypes)
            {
                SpcfParamValidator.CheckIsNotNull(t, "parameterTypes array element");
            }

            string nameInUse = name;
            // Only the method name is translated; the parameter types are used as given.
            if (usePortabilityResolver)
            {
                nameInUse = SpcfPortabilityResolver.TranslateMethodName(name);
            }

            BindingFlags memberFlags = GetBindingFlags(includeNonPublic, declaredOnly);

            try
            {
                MethodInfo method = null;
                method = mEncapsulatedType.GetMethod(nameInUse, memberFlags,
                    null, parameterTypes, null);

                string newName = nameInUse;
                // If no method matches exactly, accessor-style names are rewritten to the
                // compiler's property accessor names. For example, "GetFoo" becomes "get_Foo" and
                // "Get_Foo" becomes "get_Foo". Because the first branch is tested first, a name
                // with "_" is only lower-cased and not given a second underscore.
                if (method == null)
                {
                    if (nameInUse.StartsWith("Get_") || nameInUse.StartsWith("Set_"))
                    {
                        newName = nameInUse.Substring(0, 1).ToLower() + nameInUse.Substring(1);
                    }
                    else if (nameInUse.StartsWith("Get") || nameInUse.StartsWith("Set")
                             || nameInUse.StartsWith("get") || nameInUse.StartsWith("set"))
                    {
                        // A name that is exactly "Get" or "Set" becomes "get_" or "set_".
                        newName = nameInUse.Substring(0, 3).ToLower() + "_" + nameInUse.Substring(3);
                    }

                    method = mEncapsulatedType.GetMethod(newName, memberFlags,
                        null, parameterTypes, null);
                }

                // As a last resort, parameters are matched by simple type name and assembly,
                // accepting either the original or the rewritten name. This lets generic parameter
                // types that are not equal to the given types still match.
                if (method == null)
                {
                    MethodInfo[] mArray = mEncapsulatedType.GetMethods(memberFlags);
                    method = matchMethodWithGenericParameters(mArray,
                            parameterTypes, nameInUse, newName);
                }

                // A hit from a base class is kept only if this type inherits it, so a private or
                // assembly-restricted base method is reported as missing.
                if (method != null
                    && (!method.DeclaringType.Equals(EncapsulatedType)
                        && !IsInheritedBy(method, EncapsulatedType)))
                {
                    method = null;
                }

                if (method == null)
                {
                    throw new SpcfClassNoSuchMethodException("no such method: " + nameInUse);
                }

                SpcfMethod result = new SpcfMethodImpl(method);
                return result;
            }
            catch (System.ArgumentException e)
            {
                throw new SpcfClassNoSuchMethodException(e);
            }
            catch (System.Reflection.AmbiguousMatchException e)
            {
                throw new SpcfClassNoSuchMethodException(e);
            }
        }

        /// <summary>
        /// Determines whether the indicated method is inherited by the indicated
        /// type: the type must derive from the declaring type, and the method must be
        /// public, protected, protected internal, or private protected within the same assembly.
        /// </summary>
        /// <returns>True if the method is inherited by the type.</returns>
        /// <param name="m">Method information.</param>
        /// <param name="type">The type to check.</param>
        private bool IsInheritedBy(MethodInfo m, Type type)
        {
            // Only a type that actually derives from the declaring type can inherit, so a method
            // declared on the type itself returns false here. Callers check DeclaringType equality
            // separately.
            if (!type.IsSubclassOf(m.DeclaringType))
            {
                return false;
            }

            int attr = (int)m.Attributes;
            Type methodAttrType = typeof(MethodAttributes);
            FieldInfo[] atts = methodAttrType.GetFields(BindingFlags.Static | BindingFlags.Public);
            for (int i = 0; i < atts.Length; i++)
            {
                // Each named MethodAttributes value whose bits are all present in the method's
                // attributes counts as a match. Access levels share bits, so an internal method
                // (access value 3) also matches FamANDAssem (value 2) and is treated as inherited
                // when both types are in the same assembly. A protected internal method (value 5)
                // matches Family (value 4) and is always treated as inherited. A private method
                // (value 1) matches none of these names.
                int fieldValue = (int)atts[i].GetValue(null);
                if ((fieldValue & attr) == fieldValue)
                {
                    string fieldName = atts[i].Name;
                    //public - make always inherited
                    if (fieldName.Equals("Public")
                        || fieldName.Equals("Family")
                        || fieldName.Equals("FamORAssem"))
                    {
                        return true;
                    }

                    //if the same assembly, then inherited
                    Assembly declaringAssembly = Assembly.GetAssembly(m.DeclaringType);
                    Assembly typeAssembly = Assembly.GetAssembly(type);
                    if (fieldName.Equals("FamANDAssem")
                        && declaringAssembly.Equals(typeAssembly))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the indicated field is inherited by the indicated
        /// type: the type must derive from the declaring type, and the field must be
        /// public, protected, protected internal, or private protected within the same assembly.
        /// </summary>
        /// <returns>True if the field is inherited in some way.</returns>
        /// <param name="f">Field information.</param>
        /// <param name="type">The type to check.</param>
        private bool IsInheritedBy(FieldInfo f, Type type)
        {
            // Fields declared on the type itself are not handled here; callers compare
            // DeclaringType first.
            if (!type.IsSubclassOf(f.DeclaringType))
            {
                return false;
            }

            int attr = (int)f.Attributes;
            Type fieldAttrType = typeof(FieldAttributes);
            FieldInfo[] atts = fieldAttrType.GetFields(BindingFlags.Static | BindingFlags.Public);
            for (int i = 0; i < atts.Length; i++)
            {
                // Same bit-subset test as the method overload: a FieldAttributes access value of 3
                // contains the bits of FamANDAssem (2), so internal fields pass when the
                // assemblies match, and a value of 5 contains Family (4).
                int fieldValue = (int)atts[i].GetValue(null);
                if ((fieldValue & attr) == fieldValue)
                {
                    string fieldName = atts[i].Name;
                    //public - make always inherited
                    if (fieldName.Equals("Public")
                        || fieldName.Equals("Family")
                        || fieldName.Equals("FamORAssem"))
                    {
                        return true;
                    }

                    //if the same assembly, then inherited
                    Assembly declaringAssembly = Assembly.GetAssembly(f.DeclaringType);
                    Assembly typeAssembly = Assembly.GetAssembly(type);
                    if (fieldName.Equals("FamANDAssem")
                        && declaringAssembly.Equals(typeAssembly))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks whether either accessor of the property is inherited by
        /// the encapsulated type.
        /// </summary>
        /// <returns>True is inherited else false.</returns>
        /// <param name="p">The property to check.</param>
        /// <param name="type">The type the property should be inherited by.</param>
        private bool IsInheritedBy(SpcfProperty p, Type type)
        {
            // True when either accessor is inherited. Both checks use the encapsulated type rather
            // than the type parameter.
            if (p == null)
                return false;

            if (p.GetGetMethod(true) != null)
            {
                MethodInfo methodInfo =
                    ((SpcfMethodImpl)p.GetGetMethod(true)).EncapsulatedMethod;
                if (IsInheritedBy(methodInfo, EncapsulatedType))
                    return true;
            }

            if (p.GetSetMethod(true) != null)
            {
                MethodInfo methodInfo =
                    ((SpcfMethodImpl)p.GetSetMethod(true)).EncapsulatedMethod;
                if (IsInheritedBy(methodInfo, EncapsulatedType))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether the property has at least one accessor and all of its
        /// accessors are inherited by the encapsulated type.
        /// </summary>
        /// <returns>True if all existing accessors are inherited.</returns>
        /// <param name="p">The property to check.</param>
        /// <param name="type">The type in which the property is to be included.</param>
        private bool HasOnlyInheritedAccessors(SpcfProperty p, Type type)
        {
            if (p == null)
                return false;

            if (p.GetGetMethod(true) != null)
            {
                MethodInfo methodInfo =
                    ((SpcfMethodImpl)p.GetGetMethod(true)).EncapsulatedMethod;
                if (!IsInheritedBy(methodInfo, EncapsulatedType))
                    return false;
            }

            if (p.GetSetMethod(true) != null)
            {
                MethodInfo methodInfo =
                    ((SpcfMethodImpl)p.GetSetMethod(true)).EncapsulatedMethod;
                if (!IsInheritedBy(methodInfo, EncapsulatedType))
                    return false;
            }

            if (p.GetGetMethod(true) == null
                    && p.GetSetMethod(true) == null)
                return false;
            return true;
        }

        /// <summary>
        /// Returns all the methods supported in the .NET environment.
        /// </summary>
        /// <returns>A list of methods.</returns>
        /// <param name="includeNonPublic">If non public methods would be desired.</param>
        /// <param name="declaredOnly">Whether the method was declared for the current object and not an inherited one.</param>
        private SpcfMethod[] GetMethods(bool includeNonPublic, bool declaredOnly)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedType, "encapsulated type");

            BindingFlags memberFlags = GetBindingFlags(includeNonPublic, declaredOnly);

            MethodInfo[] mArray = mEncapsulatedType.GetMethods(memberFlags);
            // Unlike GetFields, this is not filtered; GetMethods(bool) does the inheritance
            // filtering for non-public requests.
            SpcfMethod[] retArray = new SpcfMethod[mArray.Length];
            for (int i = 0; i < mArray.Length; i++)
            {
                retArray[i] = new SpcfMethodImpl(mArray[i]);
            }

            return retArray;
        }

        /// <summary>
        /// Calls the specified static method with the given arguments:
        /// finds the class in the library if resolveClass is true,
        /// finds the method within the class,
        /// and invokes the method with the given arguments.
        /// </summary>
        /// <returns>Return value of the specified method.</returns>
        /// <param name="type">The type to search in when resolveClass is false.</param>
        /// <param name="library">File name of the library in which the class can be found.</param>
        /// <param name="fullClassName">Class name.  Use resolveClass to actually get the class.</param>
        /// <param name="method">The method name.</param>
        /// <param name="args">Arguments that should be passed to the method call.</param>
        /// <param name="argTypes">The exact parameter types of the method to call, so that
        /// the intended overloaded method can be selected.</param>
        /// <param name="checkTypes">Whether we should use the passed in types instead of the types of the arguments.</param>
        /// <param name="resolveClass">Whether to find the class in the library.</param>
        /// <param name="usePortabilityResolver">Whether to use the transformations from the name translation file.</param>
        private object HandleInvokeMethod(Type type, string library, string fullClassName, string method,
                                            object[] args, Type[] argTypes,
                                            bool checkTypes, bool resolveClass,
                                            bool usePortabilityResolver)
        {
            // Does not currently handle portable conversion of args.

            Type classContext = type;
            if (resolveClass)
            {
                SpcfParamValidator.CheckIsNotNull(library, "library name");
                SpcfParamValidator.CheckIsNotNull(fullClassName,
                        "full class name");
                if (fullClassName == "")
                {
                    throw new SpcfClassNotFoundException(
                            "full class name should not be an empty string");
                }
            }
            else
            {
                SpcfParamValidator.CheckIsNotNull(type, "class");
            }

            if (checkTypes)
            {
                SpcfParamValidator.CheckIsNotNull(argTypes, "argTypes");
                foreach (Type argType in argTypes)
                {
                    SpcfParamValidator.CheckIsNotNull(
                        argType, "argTypes array element");
                }
            }

            SpcfParamValidator.CheckIsNotNull(method, "method name");
            try
            {
                if (resolveClass)
                {
                    classContext = DoGetType(
                            library, fullClassName,
                        usePortabilityResolver);
                    if (classContext == null)
                    {
                        throw new SpcfClassNotFoundException(
                                "cannot find type " + fullClassName + " in " + library);
                    }
                }

                string methodInUse = method;
                if (usePortabilityResolver)
                {
                    methodInUse = SpcfPortabilityResolver.TranslateMethodName(method);
                }

                Type[] types = null;
                if (checkTypes)
                {
                    types = argTypes;
                }
                else
                {
                    // Without explicit types, overload selection uses the runtime types of the
                    // arguments, so a null argument is rejected. An argument whose runtime type
                    // differs from the declared parameter type matches only through the
                    // name-and-assembly fallback.
                    if (args != null)
                    {
                        int argCount = args.Length;
                        types = new Type[argCount];
                        for (int i = 0; i < argCount; i++)
                        {
                            object arg = args[i];
                            SpcfParamValidator.CheckIsNotNull(arg,
                                    "cannot determine type for argument "
                                    + i + " because it is null");
                            types[i] = arg.GetType();
                        }
                    }
                    else
                    {
                        types = new Type[] { };
                    }
                }

                SpcfClass cl = new SpcfClassImpl(classContext);
                // The name is passed without the resolver flag because it has already been
                // translated above, and non-public methods are included.
                SpcfMethod m = cl.GetMethod(methodInUse, true, types);
                if (m != null)
                {
                    // Invoke is called with a null target, so only static methods can succeed
                    // here.
                    return m.Invoke(null, args);
                }

                throw new SpcfClassNoSuchMethodException("Method not found");
            }
            catch (SpcfClassNoSuchMethodException)
            {
                throw;
            }
        }

        /// <summary>
        /// Finds a method declared in this class or, failing that, in the nearest
        /// superclass that declares it.
        /// </summary>
        /// <returns>The method found.</returns>
        /// <param name="name">The name of the method to find.</param>
        /// <param name="parameterTypes">List of input parameter types.</param>
        /// <param name="usePortabilityResolver">Whether to use the translation file in the search.</param>
        public override SpcfMethod GetMethodInHierarchy(string name,
                                            Type[] parameterTypes, bool usePortabilityResolver)
        {
            SpcfMethod method = null;
            try
            {
                // Each level is searched with declaredOnly, so the first class up the chain that
                // declares a match wins, including private methods of ancestors.
                method = GetMethod(name, true, true,
                            parameterTypes, usePortabilityResolver);
            }
            catch (SpcfClassNoSuchMethodException) { }
            if (method == null)
            {
                SpcfClass superCxt = SuperClass;
                while (superCxt != null)
                {
                    try
                    {
                        method = ((SpcfClassImpl)superCxt).GetMethod(
                                name, true, true, parameterTypes, usePortabilityResolver);
                        // Reached only when GetMethod did not throw, that is, when a method was
                        // found at this level.
                        break;
                    }
                    catch (SpcfClassNoSuchMethodException)
                    {
                    }

                    superCxt = superCxt.SuperClass;
                }
            }

            if (method == null)
            {
                throw new SpcfClassNoSuchMethodException(name);
            }

            return method;
        }

        ////////////////////private helper methods, used by this class only

        /// <summary>
        /// Removes the full class name indicator.
        /// </summary>
        /// <returns>
        /// a transformed name
        /// </returns>
        /// <param name="classFullName">class name</param>
        private string RemoveFullClassNameIndicator(string classFullName)
        {
            // Removes every occurrence of the indicator, including those inside generic arguments.
            return classFullName.Replace(
                                        SpcfClass.FullClassNameIndicator, "");
        }

        /// <summary>
        /// Removes the assembly simple name indicator.
        /// </summary>
        /// <returns>
        /// the transformed name
        /// </returns>
        /// <param name="classFullName">class name</param>
        private string RemoveAssemblySimpleNameIndicator(string classFullName)
        {
            // Removes every occurrence of the assembly indicator, leaving the assembly text itself
            // in place.
            return classFullName.Replace(
                    SpcfClass.AssemblySimpleNameIndicator, "");
        }

        /// <summary>
        /// Translates each full class name within the name of a generic type.
        /// </summary>
        /// <returns>The translation of the full class.</returns>
        /// <param name="fullClassName">The class name.</param>
        private string TranslateFullClassNameInTypeString(string fullClassName)
        {
            // Translates each type name inside a generic type string on its own. A leading
            // indicator is added first, so the first segment is found just like the nested ones
            // that already carry the indicator.
            if (fullClassName != null
                    && !fullClassName.StartsWith(SpcfClass.FullClassNameIndicator))
            {
                fullClassName = SpcfClass.FullClassNameIndicator + fullClassName;
                int firstIndexToBreakAt =
                        fullClassName.IndexOf(SpcfClass.FullClassNameIndicator);
                while (firstIndexToBreakAt >= 0)
                {
                    firstIndexToBreakAt = firstIndexToBreakAt
                                                 + SpcfClass.FullClassNameIndicator.Length;

                    // A segment ends at the first generic, array or type-parameter separator
                    // character after the indicator, or at the end of the string.
                    string breakChars = SpcfClass.GenericTypeIndicator
                                        + SpcfClass.ArrayTypeIndicator
                                        + SpcfClass.TypeParameterSeparatorIndicator;
                    char[] carr = breakChars.ToCharArray();
                    int secondIndexToBreakAt = fullClassName.Length;
                    for (int i = 0; i < carr.Length; i++)
                    {
                        int indx = fullClassName.IndexOf(carr[i],
                                                         firstIndexToBreakAt);
                        if (indx >= 0 && indx < secondIndexToBreakAt)
                        {
                            secondIndexToBreakAt = indx;
                        }
                    }

                    string nameToReplace = fullClassName.Substring(
                                                    firstIndexToBreakAt, secondIndexToBreakAt - firstIndexToBreakAt);
                    string translatedFullName = SpcfPortabilityResolver.TranslateTypeFullName(nameToReplace);
                    // Replace changes every occurrence of the segment, not only the one at this
                    // position. Later segments are searched from the end of the translated name.
                    fullClassName = fullClassName.Replace(
                            nameToReplace, translatedFullName);
                    secondIndexToBreakAt = firstIndexToBreakAt + translatedFullName.Length;
                    if (secondIndexToBreakAt >= fullClassName.Length)
                    {
                        break;
                    }
                    else
                    {
                        firstIndexToBreakAt = fullClassName.IndexOf(
                                                SpcfClass.FullClassNameIndicator, secondIndexToBreakAt);
                    }
                }
            }

            return fullClassName;
        }

        /// <summary>
        /// Checks if the input string is the name of a Java primitive type.
        /// </summary>
        /// <returns>true if so, false otherwise.</returns>
        /// <param name="name">
        /// fullClassName
        /// </param>
        private static bool IsJavaPrimitiveType(string name)
        {
            // Only these Java spellings count; .NET names such as "bool" or "Int32" do not match.
            string[] primitiveTypes = {"int", "short", "long",
                    "byte", "char", "boolean",
                    "float", "double"};
            foreach (string primitiveType in primitiveTypes)
            {
                if (name.Equals(primitiveType))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if the input string is a portable name of a Java primitive
        /// type array.
        /// </summary>
        /// <returns>true if so, false otherwise.</returns>
        /// <param name="name">
        /// fullClassName
        /// </param>
        private static bool IsJavaPrimitiveArray(string name)
        {
            // Assembly-qualified names are never treated as primitive arrays, so they reach the
            // portability resolver.
            if (name.Contains("Version="))
            {
                return false;
            }

            // The form "int[]" is checked by taking the text before the first "[]" and comparing
            // it with the primitive names.
            if (!name.Contains("[L") && name.EndsWith("[]") && name.Length > 2)
            {
                int idx = name.IndexOf("[]");
                string primitiveType = name.Substring(0, idx);
                if (IsJavaPrimitiveType(primitiveType))
                {
                    return true;
                }
            }

            if (name.Contains("[L") && name.EndsWith(";"))
            {
                int idx = name.IndexOf("[L");
                // The form "[Lint;" (length 6, "[L" at 0) gives Substring(2, 6 - 0 - 3) = "int",
                // the text between "[L" and the trailing ";".
                string primitiveType = name.Substring(idx + 2, (name.Length - idx) - 3);
                if (IsJavaPrimitiveType(primitiveType))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
