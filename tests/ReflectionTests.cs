/*
 * Exercises the reflection wrapper against ReflSample, whose members each serve one case:
 * parameterless and parameterised constructors, a field, properties with only one accessor, a
 * method named like a getter with no property behind it, static methods, and generic, array and
 * by-ref types. Members are found through SpcfClass and invoked through the returned wrappers on
 * real instances, and their effects are read back through the wrappers or directly. Further tests
 * resolve Java-style type and method names and portable type strings into .NET types.
 */
using System;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Xunit;

namespace Portability.Tests
{
    /// <summary>
    /// Marker attribute placed on ReflSample, so annotation lookups have something to find.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ReflMarkAttribute : Attribute
    {
    }

    /// <summary>The class reflected by the tests below.</summary>
    [ReflMark]
    public class ReflSample
    {
        public int Count;

        public string Label { get; set; }

        /// <summary>
        /// The write-only and read-only properties each lack one accessor, for the missing-accessor
        /// test.
        /// </summary>
        public string WriteOnly { set { Label = value; } }

        public string ReadOnly { get { return Label; } }

        public ReflSample() { Label = "none"; }

        public ReflSample(string label, int count) { Label = label; Count = count; }

        public string Describe(string prefix) { return prefix + Label + Count; }

        /// <summary>
        /// Named like a property getter, but no Shadow property exists, so it must not count as an
        /// accessor.
        /// </summary>
        public int get_Shadow() { return 1; }

        public static int Twice(int n) { return 2 * n; }

        /// <summary>
        /// Takes object, so a Java Object parameter type can match it.
        /// </summary>
        public static string Echo(object o) { return "echo:" + o; }

        /// <summary>
        /// Array of generic lists used to check generic type names on a field, a property, a method
        /// parameter and a by-ref constructor parameter.
        /// </summary>
        public List<string>[] Lists;

        public List<string>[] ListsProperty { get { return Lists; } }

        public ReflSample(ref List<string> list) { }

        public Dictionary<string, List<int>> Nested(List<string>[] lists) { return null; }
    }

    public class ReflectionTests
    {
        [Fact]
        public void ReflectsMembersOfTestClass()
        {
            SpcfClass c = SpcfFactory.Instance.CreateClass(typeof(ReflSample));
            // Constructors are picked by exact parameter types; Type.EmptyTypes selects the
            // parameterless one.
            object plain = c.GetConstructor(Type.EmptyTypes).Invoke(new object[0]);
            object full = c.GetConstructor(new[] { typeof(string), typeof(int) }).Invoke(new object[] { "ab", 3 });
            Assert.Equal("x:ab3", c.GetMethod("Describe", new[] { typeof(string) }).Invoke(full, new object[] { "x:" }));

            SpcfField f = c.GetField("Count");
            // Field and property wrappers read and write the given instance; the property setter's
            // effect is checked on the object itself.
            f.SetValue(plain, 7);
            Assert.Equal(7, f.GetValue(plain));
            SpcfProperty p = c.GetProperty("Label");
            Assert.Equal("none", p.GetValue(plain, null));
            p.SetValue(plain, "set");
            Assert.Equal("set", ((ReflSample)plain).Label);

            // The marker is found both through a wrapper made from the type and through one made
            // from an instance.
            Assert.NotNull(c.GetAnnotation(typeof(ReflMarkAttribute)));
            Assert.True(SpcfFactory.Instance.CreateClassFromInstance(full).IsAnnotationPresent(typeof(ReflMarkAttribute)));
            Assert.Throws<SpcfClassNoSuchMethodException>(() => c.GetMethod("Missing", Type.EmptyTypes));
        }

        [Fact]
        public void GenericTypeNamesKeepArraysByRefsAndNesting()
        {
            SpcfClass c = SpcfClass.CreateInstance(typeof(ReflSample));
            // Generic names use angle brackets and full argument names separated by a bare comma,
            // followed by array brackets or & for by-ref.
            const string Lists = "System.Collections.Generic.List<System.String>[]";
            Assert.Equal(Lists, c.GetField("Lists").GenericType);
            Assert.Equal(Lists, c.GetProperty("ListsProperty").GenericType);
            SpcfMethod nested = c.GetMethod("Nested", new[] { typeof(List<string>[]) });
            Assert.Equal("System.Collections.Generic.Dictionary<System.String,System.Collections.Generic.List<System.Int32>>", nested.GenericReturnType);
            Assert.Equal(new[] { Lists }, nested.GenericParameterTypes);
            Assert.Equal(new[] { "System.Collections.Generic.List<System.String>&" },
                c.GetConstructor(new[] { typeof(List<string>).MakeByRefType() }).GenericParameterTypes);
        }

        [Fact]
        public void FindsTypeCreatesInstanceAndInvokesStaticByName()
        {
            // The portable string made from a type resolves back to the same type.
            string portable = SpcfClass.CreateInstance(typeof(ReflSample)).PortableRepresentation();
            Assert.Equal(typeof(ReflSample), SpcfClass.GetSpcfType(portable).EncapsulatedType);
            Assert.IsType<ReflSample>(SpcfClass.CreateInstanceFromName("Portability.Tests", "Portability.Tests.ReflSample"));
            // Static invocation by name passes the boxed argument, so Twice(5) = 10.
            Assert.Equal(10, SpcfClass.InvokeMethod(typeof(ReflSample), "Twice", new object[] { 5 }));
            Assert.Throws<SpcfInvalidTypeStringException>(() => SpcfClass.GetSpcfType("no type here"));
        }

        [Fact]
        public void TypeStringWithoutAssemblyResolvesByName()
        {
            // A type string with only FullClassName resolves Java names: java.lang.String becomes
            // System.String, and an unknown name throws SpcfClassNotFoundException.
            Assert.Equal(typeof(string), SpcfClass.GetType("FullClassName=java.lang.String"));
            Assert.Throws<SpcfClassNotFoundException>(() => SpcfClass.GetType("FullClassName=no.such.Widget"));
            // Generic arguments sit in double brackets, each as a FullClassName, so Character and
            // Integer become char and int inside Dictionary`2.
            Assert.Equal(typeof(Dictionary<char, int>), SpcfClass.GetType("",
                "System.Collections.Generic.Dictionary`2[[FullClassName=java.lang.Character],[FullClassName=java.lang.Integer]]", true));
        }

        [Fact]
        public void CreatesAssemblyFullName()
        {
            // The given name replaces the assembly name, while the version comes from the type's
            // own assembly.
            string name = SpcfClass.CreateAssemblyFullName("Other.Lib", typeof(ReflSample));
            Assert.StartsWith("Other.Lib, Version=" + typeof(ReflSample).Assembly.GetName().Version, name);
        }

        [Fact]
        public void TranslatesJavaTypeAndMethodNames()
        {
            // Java names map to .NET ones: a descriptor like [[L...; becomes two array ranks,
            // Throwable becomes Exception, a leading com segment is dropped and the rest
            // capitalized, and primitive names pass unchanged.
            Assert.Equal("System.String", SpcfPortabilityResolver.TranslateTypeFullName("java.lang.String"));
            Assert.Equal("System.Int32[][]", SpcfPortabilityResolver.TranslateTypeFullName("[[Ljava.lang.Integer;"));
            Assert.Equal("System.Exception[]", SpcfPortabilityResolver.TranslateTypeFullName("java.lang.Throwable[]"));
            Assert.Equal("Example.Util.Widget", SpcfPortabilityResolver.TranslateTypeFullName("com.example.util.Widget"));
            Assert.Equal("int[]", SpcfPortabilityResolver.TranslateTypeFullName("int[]"));
            // Method names get an upper-case first letter; a null type name throws
            // SpcfArgumentNullException.
            Assert.Equal("ToString", SpcfPortabilityResolver.TranslateMethodName("toString"));
            Assert.Throws<SpcfArgumentNullException>(() => SpcfPortabilityResolver.TranslateTypeFullName(null));
        }

        [Fact]
        public void JavaObjectParameterIsResolved()
        {
            // Both the lower-case method name and the Java Object parameter type are translated
            // before lookup, which reaches Echo(object).
            Assert.Equal("echo:x", SpcfClass.InvokeMethod("Portability.Tests", "Portability.Tests.ReflSample",
                "echo", new object[] { "x" }, new[] { "java.lang.Object" }, true));
        }

        [Fact]
        public void IsPropertyAccessorAnswersFalseWithoutProperty()
        {
            SpcfClass c = SpcfClass.CreateInstance(typeof(ReflSample));
            // IsPropertyAccessor needs a real property behind the get_ name, not just the prefix.
            Assert.False(c.GetMethod("get_Shadow", Type.EmptyTypes).IsPropertyAccessor());
            Assert.True(c.GetMethod("get_Label", Type.EmptyTypes).IsPropertyAccessor());
        }

        [Fact]
        public void CharDefaultIsNullCharacter()
        {
            // With no arguments the char wrapper yields the default null character.
            Assert.Equal('\0', SpcfClass.CreateInstance(typeof(char)).CreateInstanceOfEncapsulatedClass(null, Type.EmptyTypes));
        }

        [Fact]
        public void MissingAccessorRaisesNoSuchMethod()
        {
            SpcfClass c = SpcfClass.CreateInstance(typeof(ReflSample));
            ReflSample o = new ReflSample();
            // Asking a property for the accessor it lacks throws SpcfClassNoSuchMethodException.
            Assert.Throws<SpcfClassNoSuchMethodException>(() => c.GetProperty("WriteOnly").GetValue(o, null));
            Assert.Throws<SpcfClassNoSuchMethodException>(() => c.GetProperty("ReadOnly").SetValue(o, "v"));
        }
    }
}
