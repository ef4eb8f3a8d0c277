/*
 * Checks the exception classes, resource lookup and parameter validation. Exception codes are
 * dot-separated ids: the tests show OperationalId as architecture, module and error ids, and
 * ExceptionCode as the same with the application id in front. Exceptions are round-tripped through
 * BinaryFormatter to show that ids, instance id, priority and cause survive, and the resource
 * tests read English and French strings from a bundle in this test assembly.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;
using Intuit.Jalrato.Foundations.Portability.Resources;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.PortabilitySpecific;
using Xunit;

namespace Portability.Tests
{
	public class ExceptionsResourcesTests
	{
		/// <summary>
		/// Names the resource bundle and the assembly it is loaded from;
		/// ResourceManagerReturnsStringsForTwoLocales depends on its Greeting, Farewell and Count
		/// entries.
		/// </summary>
		private const string TestBundle = "Portability.Tests.ExceptionsResourcesStrings";
		private const string TestAssembly = "Portability.Tests";

		[Fact]
		public void ExceptionsWithoutMessageCarryTheirDefaultMessageAndIds()
		{
			// With no message the exception takes its default text, and with no ids given its
			// application id is 0, so the code 0.100.1.1004 sits beside the operational
			// 100.1.1004.
			SpcfIllegalArgumentException illegal = new SpcfIllegalArgumentException();
			Assert.Equal("An argument with an illegal value was passed to a method.", illegal.Message);
			Assert.Equal("100.1.1004", illegal.OperationalId);
			Assert.Equal("0.100.1.1004", illegal.ExceptionCode);

			// The ids-only constructor passes its ids on.
			Assert.Equal("7.200.3.1004", new IdsOnlyException(7, 200, 3).ExceptionCode);

			// An id the strings do not hold falls back to the lookup's own error text.
			Assert.StartsWith("Could not retrieve exception message", SpcfPortabilityModuleException.GetDefaultMessage(999));
		}

		private class IdsOnlyException : SpcfPortabilityModuleException
		{
			public IdsOnlyException(int applicationId, int architectureId, int moduleId) : base(applicationId, architectureId, moduleId) { }

			/// <summary>
			/// The error id, the last part of the code, comes from this override, while the other
			/// three ids come from the constructor.
			/// </summary>
			protected override SpcfPortabilityErrorEnum SpcfPortabilityError { get { return SpcfPortabilityErrorEnum.IllegalArgument; } }
		}

		private static T RoundTrip<T>(T original)
		{
			// Serializes into memory, rewinds to the start and deserializes, so the result is a
			// separate object built only from the serialized state.
			using (MemoryStream stream = new MemoryStream())
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(stream, original);
				stream.Position = 0;
				return (T)formatter.Deserialize(stream);
			}
		}

		[Fact]
		public void SerializedExceptionKeepsItsIds()
		{
			SpcfZipException original = new SpcfZipException(new IOException("disk"));
			// The overridden application and architecture ids replace the first two parts of the
			// code, while the module and error ids stay the zip exception's own, giving 9.7.1.1026
			// after the round trip.
			original.OverrideApplicationId(9);
			original.OverrideArchitectureId(7);
			original.Priority = SpcfPriority.Warn;

			SpcfZipException copy = RoundTrip(original);

			Assert.Equal("9.7.1.1026", copy.ExceptionCode);
			Assert.Equal(original.InstanceId, copy.InstanceId);
			// Assert.Same shows the priority comes back as the same Warn instance, not an equal
			// copy.
			Assert.Same(SpcfPriority.Warn, copy.Priority);
			Assert.Equal("disk", copy.InnerCause.Message);

			SpcfException plain = new SpcfException("plain");
			plain.OverrideApplicationId(9);
			// A plain SpcfException also keeps an overridden application id through serialization.
			Assert.StartsWith("9.", RoundTrip(plain).ExceptionCode);
		}

		[Fact]
		public void ApplicationExceptionAndIncidentReportIdsPriorityAndCause()
		{
			Exception root = new InvalidOperationException("root");
			SpcfApplicationException e = new SpcfApplicationException("failed", new Exception("mid", root), 3, 20, 5);
			e.OverrideErrorId(42);

			Assert.Equal("20.5.42", e.OperationalId);
			Assert.Equal("3.20.5.42", e.ExceptionCode);
			Assert.Equal("mid", e.InnerCause.Message);
			Assert.Same(root, e.InnerMostCause);

			SpcfIncident incident = new SpcfIncident(1, 2, 3, "disk full");
			// ToString joins the three ids with dots, then a colon and the message, and two
			// incidents with equal parts compare equal.
			Assert.Equal("1.2.3:disk full", incident.ToString());
			Assert.Equal(new SpcfIncident(1, 2, 3, "disk full"), incident);
		}

		[Fact]
		public void ResourceManagerReturnsStringsForTwoLocales()
		{
			SpcfResourceManager english = SpcfResourceManager.CreateInstance(TestBundle, SpcfLocaleInfo.English, TestAssembly);
			SpcfResourceManager french = SpcfResourceManager.CreateInstance(TestBundle, SpcfLocaleInfo.French, TestAssembly);

			Assert.Equal("Hello", english.GetString("Greeting"));
			Assert.Equal("Bonjour", french.GetString("Greeting"));
			Assert.Equal("Au revoir", french.GetObject("Farewell"));
			// A key only the neutral strings hold falls back to them.
			Assert.Equal("three", french.GetTypedObject<string>("Count"));

			// Keys yields each key of the bundle once, so the loop counts exactly three known
			// names.
			SpcfIterator<string> keys = english.Keys;
			int count = 0;
			while (keys.HasNext())
			{
				Assert.Contains(keys.Next(), new[] { "Greeting", "Farewell", "Count" });
				count++;
			}
			Assert.Equal(3, count);

			// An unknown key throws a missing-resource exception instead of returning null.
			Assert.Throws<SpcfMissingResourceException>(() => english.GetString("Missing"));
		}

		[Fact]
		public void ParameterChecksRejectBadInputWithTheirExceptions()
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString("ok", "name");
			SpcfParamValidatorImpl.CheckIsNotNullOrEmptyArray(new[] { 1, 2 }, "list");

			// Each failing check maps to its own exception type: null gives argument-null; an
			// empty string, a zero count, an empty array or a wrong type give out-of-range; a
			// false condition gives illegal-argument; a negative array offset gives
			// index-out-of-bounds.
			Assert.Throws<SpcfArgumentNullException>(() => SpcfParamValidator.CheckIsNotNull(null, "value"));
			Assert.Throws<SpcfArgumentOutOfRangeException>(() => SpcfParamValidator.CheckIsNotNullOrEmptyString("", "name"));
			Assert.Throws<SpcfArgumentOutOfRangeException>(() => SpcfParamValidator.CheckIsPositive(0, "count"));
			Assert.Throws<SpcfIllegalArgumentException>(() => SpcfParamValidator.CheckIsTrue(false, "flag", "flag must be set"));
			Assert.Throws<SpcfIndexOutOfBoundsException>(() => SpcfParamValidator.CheckArrayParams(new char[4], -1, 2));
			Assert.Throws<SpcfArgumentOutOfRangeException>(() => SpcfParamValidatorImpl.CheckIsOfType("text", "value", typeof(int)));
			Assert.Throws<SpcfArgumentOutOfRangeException>(() => SpcfParamValidatorImpl.CheckIsNotNullOrEmptyArray(new int[0], "list"));

			// Ids passed to the check are set on the thrown exception, so 9, 8, 7 lead the code
			// and the error id 1001 follows.
			SpcfArgumentNullException withIds = Assert.Throws<SpcfArgumentNullException>(() => SpcfParamValidator.CheckIsNotNull(null, "value", 9, 8, 7));
			Assert.Equal("9.8.7.1001", withIds.ExceptionCode);
		}
	}
}
