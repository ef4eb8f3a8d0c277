/*
 * Exercises principals, the current-principal strategy, password-based key derivation and unique
 * ids, all created through SpcfFactory.Instance. One helper builds every principal with the same
 * roles and realms, so the tests vary only the id, name and current realm and observe how equality
 * and hashing follow them. The thread's principal is saved and restored around the test that sets
 * it, so other tests never see the change.
 */
using System;
using System.Threading;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Security;
using Xunit;

namespace Portability.Tests
{
	public class SecurityTests
	{
		/// <summary>
		/// Builds a principal with two roles, one with a role type and one without, two realms, and
		/// corp as the current realm.
		/// </summary>
		private static SpcfPrincipal CreatePrincipal(string id, string name)
		{
			SpcfFactory factory = SpcfFactory.Instance;
			SpcfList<SpcfRole> roles = factory.CreateArrayList<SpcfRole>();
			roles.Add(factory.CreateRole("admin", "system"));
			roles.Add(factory.CreateRole("reader"));
			SpcfList<SpcfRealm> realms = factory.CreateArrayList<SpcfRealm>();
			realms.Add(factory.CreateRealm("corp"));
			realms.Add(factory.CreateRealm("lab"));
			return factory.CreatePrincipal(id, factory.CreateRealm("corp"), name, roles, realms);
		}

		[Fact]
		public void PrincipalsWithRolesAndRealmsCompareAndHashByTheirIds()
		{
			SpcfPrincipal first = CreatePrincipal("u-1", "Ann");
			SpcfPrincipal same = CreatePrincipal("u-1", "Ann");
			SpcfPrincipal other = CreatePrincipal("u-2", "Ann");

			// The same id and realm give equal principals with equal hashes; a different id breaks
			// equality even with the same name.
			Assert.Equal(first, same);
			Assert.Equal(first.GetHashCode(), same.GetHashCode());
			Assert.NotEqual(first, other);
			Assert.True(first.IsAuthenticated());
			// An empty id is not authenticated; two principals with null id and name still equal
			// each other but not an authenticated one.
			Assert.False(CreatePrincipal("", "Ann").IsAuthenticated());
			SpcfPrincipal anonymous = CreatePrincipal(null, null);
			Assert.Equal(CreatePrincipal(null, null), anonymous);
			Assert.NotEqual(anonymous, first);

			Assert.Equal("corp", first.CurrentRealm.RealmId);
			Assert.Equal("system", first.Roles.GetItem(0).RoleType);
			// A role made without a type reports an empty string, not null.
			Assert.Equal("", first.Roles.GetItem(1).RoleType);

			// Changing only the current realm breaks equality, so the realm takes part in
			// comparison.
			first.CurrentRealm = SpcfFactory.Instance.CreateRealm("lab");
			Assert.NotEqual(first, same);
			// A role name of only spaces is out of range.
			Assert.Throws<SpcfArgumentOutOfRangeException>(() => SpcfFactory.Instance.CreateRole("  "));
		}

		[Fact]
		public void CurrentPrincipalIsSetOnTheThreadAndReadBack()
		{
			// The strategy stores the principal where a second, fresh strategy reads the same
			// object, so Thread.CurrentPrincipal is saved first and restored in finally.
			System.Security.Principal.IPrincipal saved = Thread.CurrentPrincipal;
			try
			{
				SpcfPrincipal principal = CreatePrincipal("u-7", "Bob");
				SpcfCurrentPrincipalStrategy strategy = SpcfFactory.Instance.CreateCurrentPrincipalStrategy();
				strategy.CurrentPrincipal = principal;

				Assert.Same(principal, strategy.CurrentPrincipal);
				Assert.Same(principal, SpcfFactory.Instance.CreateCurrentPrincipalStrategy().CurrentPrincipal);
			}
			finally
			{
				Thread.CurrentPrincipal = saved;
			}
		}

		[Fact]
		public void PasswordDerivedKeyDependsOnPasswordSaltAndCount()
		{
			SpcfPasswordDerivedKey deriver = SpcfFactory.Instance.CreatePasswordDerivedKey();
			byte[] salt = deriver.CreateSalt();
			byte[] otherSalt = deriver.CreateSalt();
			// Each salt is 8 random bytes, so two calls differ.
			Assert.Equal(8, salt.Length);
			Assert.NotEqual(salt, otherSalt);

			// The length argument is in bits, 256 / 8 = 32 bytes; a fresh deriver gives the same
			// key from the same inputs, while another salt or a count of 999 changes it.
			byte[] key = deriver.DeriveKey("s3cret", salt, 1000, 256);
			Assert.Equal(32, key.Length);
			Assert.Equal(key, SpcfFactory.Instance.CreatePasswordDerivedKey().DeriveKey("s3cret", salt, 1000, 256));
			Assert.NotEqual(key, deriver.DeriveKey("s3cret", otherSalt, 1000, 256));
			Assert.NotEqual(key, deriver.DeriveKey("s3cret", salt, 999, 256));

			// A count outside (0, 1000] fails with ITERATION_COUNT_INVALID and a null password
			// with PASSWORD_NULL, both as SpcfSecurityException.
			SpcfSecurityException badCount = Assert.Throws<SpcfSecurityException>(() => deriver.DeriveKey("s3cret", salt, 0, 256));
			Assert.Equal(SpcfPortabilityErrorEnum.ITERATION_COUNT_INVALID.Id, badCount.ErrorId);
			Assert.Equal("The iteration count is not in the range (0, 1000].", badCount.Message);
			Assert.Equal(SpcfPortabilityErrorEnum.PASSWORD_NULL.Id, Assert.Throws<SpcfSecurityException>(() => deriver.DeriveKey(null, salt, 10, 256)).ErrorId);
			// The derivation itself rejects salts shorter than 8 bytes.
			Assert.Equal(SpcfPortabilityErrorEnum.DERIVED_KEY_ERROR.Id, Assert.Throws<SpcfSecurityException>(() => deriver.DeriveKey("s3cret", new byte[] { 1, 2 }, 10, 256)).ErrorId);
		}

		[Fact]
		public void UniqueIdsParseFromTheirStringFormsAndRoundTrip()
		{
			SpcfFactory factory = SpcfFactory.Instance;
			// Ids parse from dashed, braced and dot-separated parenthesised text in either case,
			// and StandardFormatString gives the lower-case dashed form.
			SpcfUniqueId dashed = factory.CreateUniqueId("3F2504E0-4F89-11D3-9A0C-0305E82C3301");
			Assert.Equal("3f2504e0-4f89-11d3-9a0c-0305e82c3301", dashed.StandardFormatString);
			Assert.Equal(dashed, factory.CreateUniqueId("{3f2504e04f8911d39a0c0305e82c3301}"));
			Assert.Equal(dashed.GetHashCode(), factory.CreateUniqueId("(3f2504e0.4f89.11d3.9a0c.0305e82c3301)").GetHashCode());

			// The parameterless factory gives the empty id; passing true asks for a random one,
			// which round-trips through ToString.
			Assert.Equal(SpcfUniqueId.EmptyGuid, factory.CreateUniqueId().StandardFormatString);
			SpcfUniqueId random = factory.CreateUniqueId(true);
			Assert.NotEqual(SpcfUniqueId.EmptyGuid, random.StandardFormatString);
			Assert.Equal(random, factory.CreateUniqueId(random.ToString()));

			// A non-hex character in the text is rejected with SpcfIllegalArgumentException.
			Assert.Throws<SpcfIllegalArgumentException>(() => factory.CreateUniqueId("3f2504e0-4f89-11d3-9a0c-0305e82c330g"));
		}
	}
}
