/*
 * Collects written text in a string builder, either a new one or one supplied by the caller, who
 * keeps seeing every append. Close drops the builder, so the StringBuilder property then returns
 * null and every later write throws SpcfIOException. Flush does nothing because no data is held
 * outside the builder.
 */
using System;

using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// SpcfStringWriter
	/// represents the output writer that uses string as underlying data holder (destination)
	/// </summary>
	public class SpcfStringWriter: SpcfWriter
	{
		public SpcfStringWriter()
		{
			mStringBuilder = SpcfFactory.Instance.CreateStringBuilder();
		}

		public SpcfStringWriter(SpcfStringBuilder stringBuilder)
		{
			SpcfParamValidator.CheckIsNotNull(stringBuilder, "String Builder");
			mStringBuilder = stringBuilder;
		}

		public static SpcfStringWriter CreateInstance()
		{
			return new SpcfStringWriter();
		}

		public static SpcfStringWriter CreateInstance(SpcfStringBuilder stringBuilder)
		{
			return new SpcfStringWriter(stringBuilder);
		}

		public override void Close()
		{
			mStringBuilder = null;			
		}

		public override void Flush()
		{
		}

		public override void Write(char c)
		{
			if (null == mStringBuilder) throw new SpcfIOException();
			mStringBuilder.Append(c);
		}

		public override void Write(char[] buffer, int offset, int count)
		{
			if (null == mStringBuilder) throw new SpcfIOException();
			// Offset and count are passed straight to Append without being checked here.
			mStringBuilder.Append(buffer, offset, count);
		}

		public override void Write(string s)
		{
			if (null == mStringBuilder) throw new SpcfIOException();
			SpcfParamValidator.CheckIsNotNull(s, "s");
			mStringBuilder.Append(s);
		}

		public virtual void WriteTo(SpcfWriter writer) 
		{
			if (null == mStringBuilder) throw new SpcfIOException();
			SpcfParamValidator.CheckIsNotNull(writer, "writer");
			// Sends the whole content as one string write and leaves this writer's content as it
			// is.
			writer.Write(mStringBuilder.ToString());
		}

		public virtual SpcfStringBuilder StringBuilder { get{return mStringBuilder;}}

		public override SpcfEncoding TextEncoding { get{return SpcfEncoding.Utf8;}}

		protected SpcfStringBuilder mStringBuilder = null;
	}
}
