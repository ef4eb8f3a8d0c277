/*
 * Represents an http, https or ftp URL by parsing it into a System.UriBuilder and answering
 * component queries from that builder. A URL comes either from the Spec setter, which parses a
 * whole string, or from the component constructor; both reject other schemes with
 * SpcfMalformedUrlException. Component getters check initialization first, so an instance made
 * with the parameterless constructor throws SpcfIllegalStateException until Spec is set. Several
 * getters turn empty builder values into null or an empty string, strip a leading '?' or '#', and
 * pass the result through SpcfUrlDecoder.Decode.
 */
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Net;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Net
{
    public class SpcfUrlImpl : SpcfUrl
    {
        /// <summary>
        /// Text returned by ToString and ToSpecific: the caller's original string when set through
        /// Spec, the builder's rendering when built from components, and null until one of those
        /// succeeds.
        /// </summary>
        private string mURL;
        /// <summary>
        /// Parsed form behind every component getter; null means uninitialized, which AssertInit
        /// reports.
        /// </summary>
        private System.UriBuilder mPlatformSpecific;

        public SpcfUrlImpl()
        {
        }

        public string Spec
        {
            get
            {
                return ToString();
            }
            set
            {
                SpcfParamValidator.CheckIsNotNull(value, "spec");

                // Rejects a bare scheme name such as "HTTPS", compared ignoring case, before
                // UriBuilder sees it; the length test only short-circuits, since all three names
                // are under six characters.
                if ((value.Length < 6) 
                    && ((string.Compare(value, "http", true) == 0)
                        || (string.Compare(value, "https", true) == 0)
                        || (string.Compare(value, "ftp", true) == 0)))
                {
                    throw new SpcfMalformedUrlException();
                }

                try
                {
                    mPlatformSpecific = new System.UriBuilder(value);

                    // The check runs on the parsed scheme, so a URL that parses but uses any other
                    // scheme is refused here.
                    if (!IsProtocolSupported(mPlatformSpecific.Scheme))
                    {
                        throw new SpcfMalformedUrlException(mPlatformSpecific.Scheme + " is not supported.");
                    }

                    mURL = value;
                }
                catch (System.UriFormatException e)
                {
                    throw new SpcfMalformedUrlException(e);
                }
            }
        }

        public SpcfUrlImpl(string spec) 
        {
            // Goes through the Spec setter, so the same checks apply.
            Spec = spec; 
        }

        /// <summary>
        /// Passes port -1, which UriBuilder takes as the scheme's default port.
        /// </summary>
        public SpcfUrlImpl(string protocol, string host, string file)
            : this(protocol, host, -1, file)
        {
        }

        public SpcfUrlImpl(string protocol, string host, int port, string file)
        {
            try
            {
                SpcfParamValidator.CheckIsNotNullOrBlankString(protocol, "protocol");
                SpcfParamValidator.CheckIsNotNullOrBlankString(host, "host");
                SpcfParamValidator.CheckIsNotNull(file, "file");
            }
            catch (SpcfArgumentOutOfRangeException)
            {
                // Validator failures of type SpcfArgumentOutOfRangeException are rethrown as a
                // malformed URL; other validator exceptions pass through.
                throw new SpcfMalformedUrlException();
            }

            if (!IsProtocolSupported(protocol))
            {
                throw new SpcfMalformedUrlException(protocol + " is not supported.");
            }

            try
            {
                mPlatformSpecific = new System.UriBuilder(protocol, host, port, file);
                // Unlike the Spec setter, the stored text is the builder's rendering, so it may
                // differ in form from the pieces passed in.
                mURL = mPlatformSpecific.ToString();
            }
            catch (System.ArgumentOutOfRangeException e)
            {
                throw new SpcfMalformedUrlException(e);
            }
        }

        private bool IsProtocolSupported(string protocol)
        {
            bool protocolSupported = false;

            if (protocol != null)
            {
                // Lower-casing makes the check case-insensitive, so "FTP" is accepted; null is
                // never supported.
                protocol = protocol.ToLower();

                // Note: We only support http, https, and ftp currently.
                if ((protocol.CompareTo("http") == 0)
                    || (protocol.CompareTo("https") == 0)
                    || (protocol.CompareTo("ftp") == 0))
                {
                    protocolSupported = true;
                }
            }
            return protocolSupported;
        }

        public override string Query
        {
            get 
            {
                AssertInit();

                // The builder's query keeps its leading '?', removed below, and an empty query
                // becomes null; "?a=b" gives "a=b" before decoding.
                string queryString = mPlatformSpecific.Query;
                
                if (queryString != null)
                {
                    if (queryString.Length == 0)
                    {
                        queryString = null;
                    }
                    else
                    {
                        queryString = queryString.Substring(1);
                    }
                }

                return SpcfUrlDecoder.Decode(queryString);
            }
        }

        public override string Path 
        {
            get 
            {
                AssertInit();

                string path = mPlatformSpecific.Path;
                
                // A root-only path "/" is reported as empty.
                if ((path != null) && (path.Length == 1) && path.Equals("/"))
                {
                    path = "";
                }
                else if (mPlatformSpecific.Scheme == "ftp")
                {
                    // For ftp the path is cut at the first encoded '?', "%3F", so "/dir/f%3Fx"
                    // yields "/dir/f" and the rest is dropped before decoding.
                    int idx = path.IndexOf("%3F");
                    if (idx >= 0)
                    {
                        path = path.Substring(0, idx);
                    }
                }

                return SpcfUrlDecoder.Decode(path);
            }
        }

        public override string UserInfo 
        { 
            get
            {
                AssertInit();

                string userinfo = mPlatformSpecific.Uri.UserInfo;

                // An empty user-info part becomes null, so a URL without credentials reports null.
                if (userinfo != null)
                {
                    if (userinfo.Length == 0)
                    {
                        userinfo = null;
                    }
                }

                return SpcfUrlDecoder.Decode(userinfo);
            }
        }

        public override string Authority 
        { 
            get 
            {
                AssertInit();

                return SpcfUrlDecoder.Decode(mPlatformSpecific.Uri.Authority);
            }
        }

        public override int Port 
        { 
            get 
            {
                AssertInit();

                return mPlatformSpecific.Port; 
            }
        }

        public override int DefaultPort
        {
            get
            {
                int port = -1;

                // Compared case-sensitively against the scheme as the builder reports it; any
                // other scheme yields -1.
                if (Protocol == "http")
                {
                    port = 80;
                }
                else
                if (Protocol == "https")
                {
                    port = 443;
                }
                else
                if (Protocol == "ftp")
                {
                    port = 21;
                }

                return port;
            }
        }

        public override string Protocol 
        { 
            get 
            {
                AssertInit();

                return mPlatformSpecific.Scheme; 
            }
        }

        public override string Host 
        { 
            get 
            {
                AssertInit();

                return SpcfUrlDecoder.Decode(mPlatformSpecific.Host);
            }
        }

        public override string File 
        {
            get 
            {
                AssertInit();

                // Path plus query from the built Uri, with a bare "/" reported as empty;
                // "/a/b?x=1" is passed on unchanged to decoding.
                string file = mPlatformSpecific.Uri.PathAndQuery;
                
                if ((file != null) && file.Equals("/"))
                {
                    file = "";
                }

                return SpcfUrlDecoder.Decode(file);
            }
        }

        public override string Ref 
        {
            get 
            {
                AssertInit();

                string fragment = null;

                // The builder's fragment keeps its leading '#', stripped here; an empty fragment
                // gives null.
                if (mPlatformSpecific.Fragment != null && mPlatformSpecific.Fragment.Length == 0)
                {
                    fragment = null;
                }
                else
                {
                    fragment = mPlatformSpecific.Fragment.Substring(1);
                }

                return SpcfUrlDecoder.Decode(fragment);
            }
        }

        public string ToSpecific()
        {
            // Returns the same stored text as ToString; both are null on an instance never given a
            // URL.
            return mURL;
        }

        public override string ToString()
        {
            return mURL;
        }

        /// <summary>
        /// Called first by the component getters so an unset instance fails with
        /// SpcfIllegalStateException rather than a NullReferenceException.
        /// </summary>
        private void AssertInit()
        {
            if (mPlatformSpecific == null)
            {
                throw new SpcfIllegalStateException();
            }
        }
    }
}
