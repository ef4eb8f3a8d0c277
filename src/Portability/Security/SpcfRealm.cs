using System;

namespace Intuit.Jalrato.Foundations.Portability.Security
{
	/// <summary>
	/// A security realm, known by its id. Two realms are equal when their ids are equal.
	/// </summary>
	public class SpcfRealm
	{
		private string mRealmId;

		public SpcfRealm(string realmId)
		{
			mRealmId = realmId;
		}

		public string RealmId
		{
			get { return mRealmId; }
		}

		/// <summary>
		/// Equal when o is a realm with the same id; two null ids count as equal.
		/// </summary>
		public override bool Equals(object o)
		{
			SpcfRealm realm = o as SpcfRealm;
			if (realm == null)
				return false;
			return String.Equals(mRealmId, realm.RealmId);
		}

		/// <summary>
		/// Hashes the id only, so it agrees with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return mRealmId != null ? mRealmId.GetHashCode() : 0;
		}
	}
}
