/*
 * Checks that the shared factory instance is the platform implementation and that a list it
 * creates appends in order, leaving b at index 0 and a at 1.
 */
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.PortabilitySpecific;
using Xunit;

namespace Portability.Tests
{
	public class FactoryTests
	{
		[Fact]
		public void InstanceIsTheInstalledImplementationAndCreatesWorkingObjects()
		{
			SpcfFactory factory = SpcfFactory.Instance;
			Assert.IsType<SpcfFactoryImpl>(factory);

			SpcfArrayList<string> list = factory.CreateArrayList<string>();
			list.Add("b");
			list.Add("a");
			Assert.Equal(2, list.Size);
			Assert.Equal("a", list.GetItem(1));
		}
	}
}
