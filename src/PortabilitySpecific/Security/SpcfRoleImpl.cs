/*
 * Models a role as a name plus a role type and compares roles by value: two roles are equal only
 * when both strings match, and the hash combines the same two strings, so equal roles hash alike.
 */
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Security;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Security
{
    public class SpcfRoleImpl : SpcfRole
    {
        private string mName;
        private string mRoleType;

        private SpcfRoleImpl() {}

        public SpcfRoleImpl(string name)
        {
            SpcfParamValidator.CheckIsNotNullOrBlankString(name, "name");
            mName = name;
            // An empty type rather than null lets a name-only role pass the null checks in Equals
            // and match other name-only roles with the same name.
            mRoleType = "";
        }

        public SpcfRoleImpl(string name, string roleType)
        {
            SpcfParamValidator.CheckIsNotNullOrBlankString(name, "name");
            SpcfParamValidator.CheckIsNotNullOrBlankString(roleType, "roleType");
            mName = name;
            mRoleType = roleType;
        }

        public override bool Equals(object o)
        {
            if (o == null)
                return false;
            else if (o is SpcfRoleImpl)
            {
                SpcfRoleImpl role = (SpcfRoleImpl)o;

                // Uses case-sensitive string equality, and a null on either side counts as a
                // mismatch, even when both are null.
                bool nameMatch = mName != null && role.Name != null &&
                                 mName.Equals(role.Name);

                bool roleTypeMatch = mRoleType != null && role.RoleType != null &&
                                     mRoleType.Equals(role.RoleType);

                return nameMatch && roleTypeMatch;
            }

            return false;
        }

        public override int GetHashCode()
        {
            int result = 17;
            // Starting from 17, this gives 629 plus the name's hash, and that total is multiplied
            // by 37 again before the type's hash is added.
            result = 37 * result + mName.GetHashCode();
            result = 37 * result + mRoleType.GetHashCode();

            return result;
        }

        public override string Name
        {
            get { return mName; }
        }

        public override string RoleType
        {
            get { return mRoleType; }
        }
    }
}
