namespace Intuit.Jalrato.Foundations.Portability.Net
{
	/// <summary>
	/// represents Uniform Resource Locator -- a universal identifier for resources on the Internet.
	/// </summary>
	public abstract class SpcfUrl
	{
		/// <summary>
		/// The whole address text is parsed by the factory's concrete class; how bad input is
		/// reported depends on that class.
		/// </summary>
		public static SpcfUrl CreateInstance(string spec)
		{
			return SpcfFactory.Instance.CreateUrl(spec);
		}

		public static SpcfUrl CreateInstance(string protocol, string host, string file) 
		{
			return SpcfFactory.Instance.CreateUrl(protocol, host, file);
		}

		/// <summary>
		/// This is the only overload that takes an explicit port; the three-argument form leaves
		/// the port to the concrete class, whose DefaultPort property reports the protocol's usual
		/// value.
		/// </summary>
		public static SpcfUrl CreateInstance(string protocol, string host, int port, string file) 
		{
			return SpcfFactory.Instance.CreateUrl(protocol, host, port, file);
		}

		/// <summary>
		/// Subclasses must give their own text form, since it is abstract here.
		/// </summary>
		public abstract override string ToString();
		/// <summary>
		/// Gets the query part of this SpcfUrl
		/// </summary>
		public abstract string Query { get;}
		/// <summary>
		/// Gets the path part of this SpcfUrl
		/// </summary>
		public abstract string Path { get;}
		/// <summary>
		/// Gets the userInfo part of this SpcfUrl
		/// </summary>
		public abstract string UserInfo { get;}
		/// <summary>
		/// Gets the authority part of this SpcfUrl
		/// </summary>
		public abstract string Authority { get;}
		/// <summary>
		/// Gets the port part of this SpcfUrl
		/// </summary>
		public abstract int Port { get;}
		/// <summary>
		/// Gets the default port part of this SpcfUrl
		/// </summary>
		public abstract int DefaultPort { get;}
		/// <summary>
		/// Gets the protocol part of this SpcfUrl
		/// </summary>
		public abstract string Protocol { get;}
		/// <summary>
		/// Gets the host part of this SpcfUrl
		/// </summary>
		public abstract string Host { get;}
		/// <summary>
		/// Gets the file part of this SpcfUrl
		/// </summary>
		public abstract string File { get;}
		/// <summary>
		/// Gets the ref part of this SpcfUrl
		/// </summary>
		public abstract string Ref { get;}
	}
}
