using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Security;
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Security
{
    public class SpcfPrincipalImpl : SpcfPrincipal
    {
        private string mGlobalIdentityId;
        private SpcfRealm mCurrentRealm;
        private SpcfList<SpcfRealm> mRealms;
        private string mName;
        private SpcfList<SpcfRole> mRoles;

        /// <summary>
        /// Arguments are kept as given, without checks or copies. realm, roles and effectiveRealms
        /// must be non-null, since Equals and GetHashCode dereference them.
        /// </summary>
        public SpcfPrincipalImpl(string id, SpcfRealm realm,
                                string name, SpcfList<SpcfRole> roles, 
                                SpcfList<SpcfRealm> effectiveRealms)
        {
            mGlobalIdentityId = id;
            mCurrentRealm = realm;

            mName = name;
            mRoles = roles;
            mRealms = effectiveRealms;
        }

        /// <summary>
        /// Return true if the user represented by this principle has been
        /// sucessfully authenticated.
        /// </summary>
        /// <returns> True if this principal is logged-in and authenticated</returns>
        public override bool IsAuthenticated()
        {
            // An empty identity counts the same as a missing one.
            return mGlobalIdentityId != null && mGlobalIdentityId.Length > 0;
        }

        /// <summary>
        /// Return true if object o and this object contain the same field data.
        /// Meaning  their Id's, names, their CurrentRealm.RealmId's, are equal
        /// and Realms and Roles lists are equal.
        /// </summary>
        /// <param name="o">specified principal being compared to this one</param>
        /// <returns>true if objects considered equal. False otherwise.</returns>
        public override bool Equals(object o)
        {
            if (o == null)
                return false;
            else if (o is SpcfPrincipalImpl)
            {
                SpcfPrincipalImpl principle = (SpcfPrincipalImpl)o;

                // Two null Ids match; a null Id on one side only does not.
                bool idStringMatches = string.Equals(Id, principle.Id);

                // Only the current realm's RealmId is compared, not the whole realm.
                bool realmIdStringMatches = string.Equals(CurrentRealm.RealmId,
                    principle.CurrentRealm.RealmId);

                bool nameStringMatches = string.Equals(Name, principle.Name);

                bool rolesMatch = Roles.Equals(principle.Roles);

                bool realmsMatch = Realms.Equals(principle.Realms);

                return idStringMatches && realmIdStringMatches && nameStringMatches &&
                    rolesMatch && realmsMatch;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Starts at 17 and folds each field in as 37 * result + hash, wrapping on overflow. A
            // null Id or Name adds 0: a null Id gives 37 * 17 = 629 after the first step.
            int result = 17;
            result = 37 * result + (Id != null ? Id.GetHashCode() : 0);
            result = 37 * result + CurrentRealm.GetHashCode();
            result = 37 * result + (Name != null ? Name.GetHashCode() : 0);
            result = 37 * result + Roles.GetHashCode();
            result = 37 * result + Realms.GetHashCode();

            return result;
        }

        public override string Id
        {
            get { return mGlobalIdentityId; }
        }

        public override string Name
        {
            get { return mName; }
        }

        /// <summary>
        /// Setting this changes Equals and GetHashCode results, so do not change it while the
        /// principal sits in a hashed collection.
        /// </summary>
        public override SpcfRealm CurrentRealm
        {
            get { return mCurrentRealm; }
            set { mCurrentRealm = value; }
        }

        public override SpcfList<SpcfRealm> Realms
        {
            get { return mRealms; }
        }

        public override SpcfList<SpcfRole> Roles
        {
            get { return mRoles; }
        }

    }
}
