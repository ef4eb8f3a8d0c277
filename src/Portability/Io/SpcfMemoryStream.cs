using System;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// Growable byte buffer. mCount is the number of valid bytes and mCurrentPosition is where the
	/// next read or write happens; Seek may move the position past mCount. After Close every member
	/// except Close and the Can* checks throws SpcfIOException.
	/// </summary>
	public class SpcfMemoryStream : SpcfStream
	{
		private const int DefaultBufferSize = 32;
		private const int MaximumBufferSize = Int32.MaxValue;

		#region ----------------------------- Constructors

		public SpcfMemoryStream () : this(DefaultBufferSize) { }

		protected byte[] mBuffer = null;
		protected int mCurrentPosition = 0;
		protected int mCount = 0;
		protected Boolean mIsOpen = false;

		public SpcfMemoryStream (int size)
		{
			// A size of zero or less falls back to the 32-byte default.
			int bufferSize = size > 0 ? size : DefaultBufferSize;
			mBuffer = new byte[bufferSize];
			mCount = 0;
			mIsOpen = true;
			mCurrentPosition = 0;
		}

		/// <summary>
		/// A null buffer gives a count of 0, but the chained constructor still passes null to
		/// CheckArrayParams.
		/// </summary>
		public SpcfMemoryStream (byte[] buffer) : this(buffer, 0, buffer != null ? buffer.Length : 0)
		{
			mCount = buffer != null ? buffer.Length : 0;
		}

		public SpcfMemoryStream (byte[] buffer, int offset, int count)
			: this(count)
		{
			// Validation runs only after the chained constructor has allocated count bytes.
			SpcfParamValidator.CheckArrayParams(buffer, offset, count);
			SpcfArraysUtil.Copy(buffer, offset, mBuffer, 0, count);
			mCount = count;
		}

		public static SpcfMemoryStream CreateInstance ()
		{
			return new SpcfMemoryStream();
		}

		public static SpcfMemoryStream CreateInstance (int size)
		{
			return new SpcfMemoryStream(size);
		}

		public static SpcfMemoryStream CreateInstance (byte[] buffer)
		{
			return new SpcfMemoryStream(buffer);
		}

		public static SpcfMemoryStream CreateInstance (byte[] buffer, int offset, int count)
		{
			return new SpcfMemoryStream(buffer, offset, count);
		}
		#endregion //-----------------------------

		/// <summary>
		/// Returns a copy of the buffer representing the current data.  Even if the stream still has an expanded buffer,
		/// the new buffer will only contain the current data, and exclude excess bytes.
		/// </summary>
		/// <returns> A copy of the data written to memory as a byte array.</returns>
		public virtual Byte[] ToArray ()
		{
			if (!mIsOpen) throw new SpcfIOException();
			byte[] ret = new byte[mCount];
			SpcfArraysUtil.Copy(mBuffer, 0, ret, 0, mCount);
			return ret;
		}

		/// <summary>
		/// Writes this memory stream contents into another stream.
		/// </summary>
		/// <param name="binaryStream"> A destination stream.  Cannot be null.</param>
		public virtual void WriteTo (SpcfStream binaryStream)
		{
			if (!mIsOpen) throw new SpcfIOException();
			SpcfParamValidator.CheckIsNotNull(binaryStream, "Binary Stream");
			// Writes only the mCount valid bytes, not the spare capacity.
			binaryStream.Write(mBuffer, 0, mCount);
		}

		#region ----------------------------------------- Stream implementation

		public override void Close ()
		{
			mBuffer = null;
			mIsOpen = false;
			mCurrentPosition = 0;
			mCount = 0;
		}

		public override void Flush ()
		{
			if (!mIsOpen) throw new SpcfIOException();
		}

		public override bool CanRead ()
		{
			return mIsOpen;
		}

		public override bool CanSeek ()
		{
			return mIsOpen;
		}

		public override bool CanWrite ()
		{
			return mIsOpen;
		}

		public override byte PeekByte ()
		{
			if (!mIsOpen) throw new SpcfIOException();
			if (mCurrentPosition >= mCount || mCurrentPosition < 0)
				throw new SpcfEofException();
			return mBuffer[mCurrentPosition];
		}

		public override int Read (byte[] buffer, int offset, int count)
		{
			if (!mIsOpen) throw new SpcfIOException();
			SpcfParamValidator.CheckArrayParams(buffer, offset, count);
			if (count == 0) return 0;
			// At or past the end this returns -1, whereas ReadByte and PeekByte throw
			// SpcfEofException.
			if (mCurrentPosition >= mCount) return -1;

			//Every Stream class should return only what was asked and as much that is available. 
			//Some Streams, in specific those pulling from network sockets or pipes may not return all of the data.
			int leftOver = mCount - mCurrentPosition;
			int howMuch = count < leftOver ? count : leftOver;
			if (howMuch <= 0) return 0;

			for (int i = 0; i < howMuch; ++i)
			{
				buffer[offset + i] = mBuffer[mCurrentPosition + i];
			}
			mCurrentPosition += howMuch;
			return howMuch;
		}

		public override byte ReadByte ()
		{
			if (!mIsOpen) throw new SpcfIOException();
			if (mCurrentPosition >= mCount) throw new SpcfEofException();
			byte retVal = mBuffer[mCurrentPosition];
			mCurrentPosition++;
			return retVal;
		}

		/// <summary>
		/// Resizes internal buffer if necessary
		/// </summary>
		/// <param name="additional"> An additional positive size to be considered: (target + additional > capacity), 
		/// therefore resize is done for the target + additional positive bytes.</param>
		protected virtual void Resize (int additional)
		{
			// additional is the number of bytes past mCount that the write needs, and may be zero
			// or negative. The sum is taken as a long so it cannot overflow. Capacity grows to at
			// least double: with capacity 32 and 40 needed, it grows to 64; with 100 needed, it
			// grows to 100.
			long amountRequested = mCount + (long)additional;
			long actualSize = mBuffer.Length;

			//When at capacity, double the ammount of the buffer initially. 
			if (amountRequested > actualSize)
			{
				long newSize = actualSize * 2;
				if (newSize < amountRequested) newSize = amountRequested;
				// Sizes equal to Int32.MaxValue are rejected too.
				if (newSize >= MaximumBufferSize) throw new SpcfIOException("Memory stream exceeds maximum size allowed.");
				mBuffer = SpcfArraysUtil.Resize<byte>(mBuffer, (int)newSize);
			}
		}

		public override long Seek (long position, SpcfSeekOriginEnum origin)
		{
			if (!mIsOpen) throw new SpcfIOException();
			long newPosition = 0;

			if (origin == SpcfSeekOriginEnum.FromBeginning)
			{
				newPosition = position;
			}
			else if (origin == SpcfSeekOriginEnum.FromCurrentPosition)
			{
				newPosition = mCurrentPosition + position;
			}
			else if (origin == SpcfSeekOriginEnum.FromEnd)
			{
				newPosition = mCount + position;
			}

			// The position may go past mCount. A later write fills the gap through Resize.
			if (newPosition > MaximumBufferSize)
				throw new SpcfIOException("Cannot seek past the MaximumBufferSize of the memory stream buffer.");
			if (newPosition < 0)
				throw new SpcfIOException("Cannot seek past the beginning of an input stream.");

			mCurrentPosition = (int)newPosition;
			return mCurrentPosition;
		}

		public override void Write (byte b)
		{
			if (!mIsOpen) throw new SpcfIOException();
			// Resize is asked only for the bytes that run past the current count, so overwriting
			// bytes inside the data does not grow the buffer.
			Resize(mCurrentPosition - mCount + 1);
			mBuffer[mCurrentPosition] = b;
			mCurrentPosition++;
			if (mCurrentPosition > mCount) mCount = mCurrentPosition;
		}

		public override void Write (byte[] buffer, int offset, int count)
		{
			if (!mIsOpen) throw new SpcfIOException();
			SpcfParamValidator.CheckArrayParams(buffer, offset, count);
            // Validation comes before Resize, so a bad buffer, offset or count never grows the
            // buffer.
            Resize(mCurrentPosition - mCount + count);
			for (int i = 0; i < count; ++i)
			{
				mBuffer[mCurrentPosition + i] = buffer[offset + i];
			}
			mCurrentPosition += count;
			if (mCurrentPosition > mCount) mCount = mCurrentPosition;
		}
		#endregion //-----------------------------------------------------------

		/// <summary>
		/// Returns the internal array itself, not a copy. Its length is the capacity, so bytes at
		/// and beyond Length are not data.
		/// </summary>
		public virtual byte[] Buffer
		{
			get
			{
				if (!mIsOpen) throw new SpcfIOException();
				return mBuffer;
			}
		}

		public override long Length
		{
			get
			{
				if (!mIsOpen) throw new SpcfIOException();
				return mCount;
			}
		}

		public override long Position
		{
			get
			{
				if (!mIsOpen) throw new SpcfIOException();
				return mCurrentPosition;
			}
		}
	} //SpcfMemoryStream
}
