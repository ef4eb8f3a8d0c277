/*
 * Abstract byte stream whose typed reads and writes all pass through one bit converter, so
 * ByteOrder decides how every multi-byte value is laid out. Typed reads ask ReadBytes for a fixed
 * size (1, 2, 4 or 8) and throw SpcfEofException when fewer come back; typed writes hand converter
 * output to the abstract Write with the same sizes.
 */
using System;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
	public abstract class SpcfStream
	{
		/// <summary>
		/// Big-endian until ByteOrder is set.
		/// </summary>
		protected SpcfBitConverter mBitConverter = SpcfBitConverter.BigEndianBitConverter;

		public abstract bool CanRead ();

		public abstract bool CanWrite ();

		public abstract bool CanSeek ();

		public abstract void Close ();

		public abstract void Flush ();

		public abstract Byte PeekByte ();

		public abstract int Read (byte[] buffer, int offset, int count);

		public virtual bool ReadBoolean ()
		{
			byte[] buffer = ReadBytes(1);
			// Fewer bytes than the value needs, including none at end of stream, counts as end of
			// file.
			if (buffer.Length < 1)
				throw new SpcfEofException();
			else
				return mBitConverter.ToBoolean(buffer);
		}

		public virtual byte[] ReadBytes (int count)
		{
			SpcfParamValidator.CheckIsPositive(count, "Count");
			byte[] retVal = new byte[count];
			int read = Read(retVal, 0, count);
			// ReadBytes makes a single Read call: zero or less, such as -1 at end, gives an empty
			// array, and a short result is trimmed to what came back.
			if (read <= 0) return new byte[] { };
			if (read >= count) return retVal;
			return SpcfArraysUtil.Resize(retVal, read);
		}

		public virtual char ReadChar ()
		{
			byte[] buffer = ReadBytes(2);
			if (buffer.Length < 2)
				throw new SpcfEofException();
			else
				return mBitConverter.ToChar(buffer);
		}

		public virtual double ReadDouble ()
		{
			byte[] buffer = ReadBytes(8);
			if (buffer.Length < 8)
				throw new SpcfEofException();
			else
				return mBitConverter.ToDouble(buffer);
		}

		public virtual float ReadFloat ()
		{
			byte[] buffer = ReadBytes(4);
			if (buffer.Length < 4)
				throw new SpcfEofException();
			else
				return mBitConverter.ToFloat(buffer);
		}

		public virtual int ReadInt ()
		{
			byte[] buffer = ReadBytes(4);
			if (buffer.Length < 4)
				throw new SpcfEofException();
			else
				return mBitConverter.ToInt(buffer);
		}

		public virtual long ReadLong ()
		{
			byte[] buffer = ReadBytes(8);
			if (buffer.Length < 8)
				throw new SpcfEofException();
			else
				return mBitConverter.ToLong(buffer);
		}

		public virtual short ReadShort ()
		{
			byte[] buffer = ReadBytes(2);
			if (buffer.Length < 2)
				throw new SpcfEofException();
			else
				return mBitConverter.ToShort(buffer);
		}

		public abstract Byte ReadByte ();

		public abstract long Seek (long position, SpcfSeekOriginEnum origin);

		public virtual void Write (bool b)
		{
			// Only the first byte of the converter's output is written, so a boolean always takes
			// one byte.
			Write(mBitConverter.FromBoolean(b), 0, 1);
		}

		public abstract void Write (Byte b);

		public virtual void Write (byte[] buffer)
		{
			// A null array is forwarded with a count of 0 to the three-argument Write.
			Write(buffer, 0, buffer != null ? buffer.Length : 0);
		}

		public virtual void Write (char c)
		{
			Write(mBitConverter.FromChar(c), 0, 2);
		}

		public virtual void Write (int i)
		{
			Write(mBitConverter.FromInt(i), 0, 4);
		}

		public virtual void Write (double d)
		{
			Write(mBitConverter.FromDouble(d), 0, 8);
		}

		public virtual void Write (float f)
		{
			Write(mBitConverter.FromFloat(f), 0, 4);
		}

		public virtual void Write (long l)
		{
			Write(mBitConverter.FromLong(l), 0, 8);
		}

		public virtual void Write (short s)
		{
			Write(mBitConverter.FromShort(s), 0, 2);
		}

		public abstract void Write (byte[] buffer, int offset, int count);

		public abstract long Length { get; }

		public abstract long Position { get; }

		public virtual SpcfByteOrderEnum ByteOrder
		{
			get
			{
				return mBitConverter.ByteOrder;
			}
			set
			{
				// Any value other than LittleEndian selects big-endian; both choices reuse the
				// shared static converters.
				if (value == SpcfByteOrderEnum.LittleEndian)
				{
					mBitConverter = SpcfBitConverter.LittleEndianBitConverter;
				}
				else
				{
					mBitConverter = SpcfBitConverter.BigEndianBitConverter;
				}
			}
		}
	} //SpcfStream
}
