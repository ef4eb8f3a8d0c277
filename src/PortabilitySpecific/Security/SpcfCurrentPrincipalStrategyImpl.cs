/*
 * Stores the portable principal in the .NET thread principal by wrapping it in a private
 * IPrincipal, and reads it back by unwrapping it. The getter returns null when the thread
 * principal is absent or was not set through this class, so principals installed by other .NET
 * code are not visible here. The wrapper gives .NET nothing usable: its Identity is null and
 * IsInRole is always false.
 */
using System;
using System.Security.Principal;
using System.Threading;

using Intuit.Jalrato.Foundations.Portability.Security;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Security
{
    public class SpcfCurrentPrincipalStrategyImpl : SpcfCurrentPrincipalStrategy
    {

        public SpcfCurrentPrincipalStrategyImpl()
        {

        }

        public override SpcfPrincipal CurrentPrincipal
        {
            get
            {
                if (Thread.CurrentPrincipal == null)
                {
                    return null;
                }

                if (Thread.CurrentPrincipal is SpcfPrincipalWrapper)
                {
                    return ((SpcfPrincipalWrapper)Thread.CurrentPrincipal).UnderlyingPrincipal;
                }

                return null;
            }
            set
            {
                // A null value is still wrapped, and the getter then reads it back as null.
                Thread.CurrentPrincipal = new SpcfPrincipalWrapper(value);
            }
        }

        private class SpcfPrincipalWrapper : IPrincipal
        {
            private SpcfPrincipal mPrincipal;

            public SpcfPrincipalWrapper(SpcfPrincipal principal) : base()
            {
                mPrincipal = principal;
            }

            public SpcfPrincipal UnderlyingPrincipal
            {
                get { return mPrincipal; }
            }

            public IIdentity Identity
            {
                get
                {
                    return null;
                }
            }

            public bool IsInRole(String role)
            {
                return false;
            }
        }
    }
}
