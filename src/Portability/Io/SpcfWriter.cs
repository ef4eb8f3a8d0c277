/*
 * Abstract text writer in which subclasses supply single-character, range and string writes, and
 * the convenience overloads here route through them.
 */
using Intuit.Jalrato.Foundations.Portability.Text;


namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// SpcfWriter
	/// represents the abstract for data writer
	/// </summary>
	public abstract class SpcfWriter
	{
		public abstract void Close();
		public abstract void Flush();
		public abstract SpcfEncoding TextEncoding {get;}

		/// <summary>
		/// The factory singleton chooses the concrete writer for the stream and encoding.
		/// </summary>
		public static SpcfWriter CreateInstance(SpcfStream binaryStream, SpcfEncoding encoding)
		{
			return SpcfFactory.Instance.CreateWriter(binaryStream, encoding);
		}

		public static SpcfWriter CreateInstance(SpcfStream binaryStream)
		{
			return SpcfFactory.Instance.CreateWriter(binaryStream, SpcfEncoding.Utf8);
		}
		public virtual void Write(char[] buffer)
		{
			// A null buffer is passed on with count 0, so the subclass's range write decides what
			// happens.
			Write(buffer, 0, (null != buffer) ? buffer.Length : 0);
		}
        public virtual void WriteLine()
		{
			Write(SpcfSystem.NewLine);
		}
		/// <summary>
		/// Writes s and then SpcfSystem.NewLine as two separate writes.
		/// </summary>
		public virtual void WriteLine(string s)
		{
			Write(s);
			Write(SpcfSystem.NewLine);
		}
		public abstract void Write(char c);

		public abstract void Write(char[] buffer, int offset, int count);
		public abstract void Write(string s);
	}
}
