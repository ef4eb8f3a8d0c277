namespace Intuit.Jalrato.Foundations.Portability.Net
{
	/******
	 * This class represents a Uniform Resource Locator, a pointer to a
	 * "resource" on the World Wide Web. A resource can be something as
	 * simple as a file or a directory, or it can be a reference to a more
	 * complicated object, such as a query to a database or to a search
	 * engine.
	 * <p>
	 * Call the accessors in this class to obtain the components of the URL
	 * such as Protocol, Host, Query, and so on.
	 */
	public abstract class SpcfURL
	{
        /// <summary>
		/// Factory method for creating a SPCFURL, this returns a URL as a SPCFURL
		/// rather than the concrete class for this platform.  See SPCFURL for more
		/// details on the semantics of this call.
        /// </summary>
		/// <param name="spec">Specifies a URL</param>
		/// <returns>An abstract representation of the URL provided by the
		/// implementing platform.</returns>
        public static SpcfURL CreateInstance(string spec)
        {
            // The platform factory parses spec, so the formats it accepts and what a malformed
            // spec does depend on that platform.
            return SpcfFactory.Instance.CreateURL(spec);
        }

        /// <summary>
        /// Factory method for creating a SPCFURL instance given a protocol, hostname, and path.
        /// </summary>
        public static SpcfURL CreateInstance(string protocol, string host, string file)
        {
            // No port is given here, so the concrete URL decides what Port reports. DefaultPort
            // still gives the protocol's usual port, e.g. 80 for http.
            return SpcfFactory.Instance.CreateURL(protocol, host, file);
        }

        /// <summary>
        /// Factory method for creating a SPCFURL, this method uses an explicit port,
        /// e.g. 8080. This can be used to instantiate SPCFURL implementations
        /// with an explicit host, port and file selection.
        /// </summary>
        public static SpcfURL CreateInstance(string protocol, string host, int port, string file)
        {
            // With an explicit port, e.g. 8080 for http, Port reports 8080 while DefaultPort stays
            // 80.
            return SpcfFactory.Instance.CreateURL(protocol, host, port, file);
        }

        /// <summary>
        /// Retrieves the "QueryString" part of an URI. This typically provides the
        /// arguments in a HTTP Get operation.
        /// </summary>
        public abstract string Query
        {
            // Query holds only the part after the path. File joins the path and the query, e.g.
            // File is /funny.gif?name=kitty&contest=winner for that URL.
            get;
        }

        /// <summary>
        /// Retrieves the "Path" part of an URI. In general this refers to the part
        /// of the URI that follows a reference to the server and is in front of the
        /// query string.  For instance in the HTTP URI,
        /// http://example.com:80/my/cool/stuff.htm?a=b&c=d
        /// It refers to components in this example of:
        /// Protocol = http
        /// Host= example.com
        /// Port = 80
        /// Path = /my/cool/stuff.htm
        /// Query = ?a=b&c=d
        /// </summary>
        public abstract string Path
        {
            get;
        }

        /*
         * Retrieves the "UserInfo" part of an URI. UserInfo refers (in
         * part) to the login information needed to access that resource.
         */
        public abstract string UserInfo { get; }

        /*
         * Retrieves the authority part. In general, this refers to
         * the host name and the port number.
         */
        public abstract string Authority { get; }

        /**
                 * Retrieves the port that was supplied (if any).
                 */
        public abstract int Port { get; }

        /**
                 * Provides the default port, this is the default port for a given
                 * protocol, e.g. 80 for HTTP.
                 */
        public abstract int DefaultPort { get; }

        /**
                 * Protocol information describes the network protocol needed to
                 * access a resource, for instance "http", "https" or "file".
                 */
        public abstract string Protocol { get; }

        /**
                 * Retrieves the host name (if any) part of the URL.
                 */
        public abstract string Host { get; }

        /**
                 * Retrieves the file portion of this URL. This is typically the file
                 * name or the directory.
                 *
                 * Here are some examples:
                 * URL = "http://www.example.com/movies/cat.mp4",
                 *       File = /movies/cat.mp4
                 *
                 * URL = "http://www.example.com/funny.gif?name=kitty&contest=winner",
                 *       File = /funny.gif?name=kitty&contest=winner
                 */
        public abstract string File { get; }

        /**
                 * Retrieves the Ref field of this URL, this is the FragmentIdentifier
                 * that refers to something in the resource at the Host and File.
                 * in HTML this will refer to an HTML anchor tag.
                 */
        public abstract string Ref { get; }
	}
}
