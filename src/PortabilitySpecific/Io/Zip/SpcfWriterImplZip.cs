/*
 * Wraps SharpZipLib's checksum, zip entry and zip file types behind the library's SpcfCRC32,
 * SpcfZipEntry, SpcfZipFile and SpcfStream abstractions, converting SharpZipLib and .NET
 * exceptions into library ones. SpcfZipFileImpl opens an existing archive and hands out entries as
 * SpcfZipEntryImpl wrappers, either by name or through an enumerator that wraps each entry as it
 * is reached. GetInputStream unwraps an entry back to its SharpZipLib form with ToSpecific and
 * returns the entry's data as an SpcfZipEntryReader, which the caller must close. A mode with bit
 * 4 set makes Close delete the archive file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Collections;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;
using Intuit.Jalrato.Foundations.Portability.Io;
using System.Collections;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip
{
    /// <summary>
    /// Keeps a running CRC-32 over the bytes fed through the Update overloads; Value reads the
    /// current total and Reset starts over.
    /// </summary>
    public class SpcfCRC32Impl : Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfCRC32
    {
        private ICSharpCode.SharpZipLib.Checksum.Crc32 mPlatformSpecific;

        public SpcfCRC32Impl()
        {
            this.mPlatformSpecific = new ICSharpCode.SharpZipLib.Checksum.Crc32();
        }        

        public override long Value
        {
            get
            {
                return (this.mPlatformSpecific.Value);
            }
        }

        public override void Reset()
        {
            this.mPlatformSpecific.Reset();
        }

        public override void Update(byte[] buffer)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(buffer, "buffer");

            // Hashes the whole buffer; the ranged overload below covers part of one.
            this.mPlatformSpecific.Update(buffer);     
        }

        public override void Update(byte[] buffer, int off, int len)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(buffer, "buffer");

            try
            {
                // The ArraySegment constructor rejects an offset or length that falls outside the
                // buffer with an ArgumentException, which is reported as
                // SpcfIndexOutOfBoundsException. For example, with a 10-byte buffer, off 8 and len
                // 4 fail.
                this.mPlatformSpecific.Update(new ArraySegment<byte>(buffer, off, len));
            }
            catch (ArgumentException orEx) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIndexOutOfBoundsException(orEx); }
        }

        public override void Update(int bval)
        {
            mPlatformSpecific.Update(bval);
        }
    }
	
    /// <summary>
    /// Holds one SharpZipLib ZipEntry and maps its fields to library conventions: unset sizes and
    /// CRC read as -1, an unset time reads as null, and only Stored and Deflated compression are
    /// recognised.
    /// </summary>
    public class SpcfZipEntryImpl : Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipEntry
    {
        private ICSharpCode.SharpZipLib.Zip.ZipEntry mPlatformSpecific;

        public SpcfZipEntryImpl(string zipEntryName)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNullOrEmptyString(zipEntryName, "zipEntryName");

            // 65535 (0xffff) is the most a zip's 16-bit name-length field can record. Characters
            // are counted here, not encoded bytes.
            if (zipEntryName.Length > 0xffff)
            {
                throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException("entry name too long");
            }

            try
            {
                this.mPlatformSpecific = new ICSharpCode.SharpZipLib.Zip.ZipEntry(zipEntryName);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException(e);
            }
        }

        public SpcfZipEntryImpl(Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipEntry zipEntry)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(zipEntry, "zipEntry");

            // The argument must be an SpcfZipEntryImpl, or the cast throws. A new ZipEntry is
            // built from its inner entry, so this wrapper holds its own object rather than the
            // other wrapper's.
            this.mPlatformSpecific = new ICSharpCode.SharpZipLib.Zip.ZipEntry(((Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.SpcfZipEntryImpl)(zipEntry)).ToSpecific());
        }


        internal SpcfZipEntryImpl(ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(zipEntry, "zipEntry");
            
            // Shares the given entry without copying it, so changes made through this wrapper
            // change that ZipEntry too. GetEntry and the enumerator create wrappers this way.
            this.mPlatformSpecific = zipEntry;            
        }

        public override bool IsDirectory()
        {
            return (this.mPlatformSpecific.IsDirectory);
        }

        public override string Name
        {
            get
            {
                return (this.mPlatformSpecific.Name);
            }
        }

        public override Intuit.Jalrato.Foundations.Portability.Util.SpcfCalendar Time
        {
            get
            {
                Intuit.Jalrato.Foundations.Portability.Util.SpcfCalendar cal = null;
                // A DosTime of 0 means no time was recorded, so null is returned instead of a
                // date.
                if (this.mPlatformSpecific.DosTime != 0)
                {
                    cal = new SpcfCalendarImpl(this.mPlatformSpecific.DateTime);
                }
                return cal;
            }
            set
            {
                // A null value stamps the entry with the current local time instead of clearing
                // the time.
                if (value == null)
                {
                    this.mPlatformSpecific.DateTime = DateTime.Now;
                }
                else
                {
                    // Any non-null value must be an SpcfCalendarImpl for ToSpecific to be reached.
                    this.mPlatformSpecific.DateTime = (value as Intuit.Jalrato.Foundations.PortabilitySpecific.Util.SpcfCalendarImpl).ToSpecific();
                }

            }
        }

        public override long Size
        {
            get
            {
                // 0 is reported as -1, the library's marker for unknown. An entry that truly holds
                // 0 bytes therefore also reads -1, while a Size of 2048 reads 2048.
                return (this.mPlatformSpecific.Size == 0L) ? -1L : this.mPlatformSpecific.Size;
            }
            set
            {
                try
                {
                    this.mPlatformSpecific.Size = value;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException(ex);
                }
            }
        }

        public override long CompressedSize
        {
            get
            {
                // Uses the same 0-to-minus-1 rule as Size, applied to the compressed byte count.
                return (this.mPlatformSpecific.CompressedSize == 0L) ? -1L : this.mPlatformSpecific.CompressedSize;
            }
            set
            {
                try
                {
                    this.mPlatformSpecific.CompressedSize = value;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException(ex);
                }
            }
        }

        public override long Crc
        {
            get
            {
                return (this.mPlatformSpecific.Crc == 0L) ? -1L : this.mPlatformSpecific.Crc;
            }
            set
            {
                // A CRC-32 fits in 32 unsigned bits, so the allowed range is 0 to 4294967295
                // (0xFFFFFFFF). A CRC of 0 can be set but then reads back as -1.
                if (value < 0 || value > 0xFFFFffff)
                {
                    throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException("invalid entry crc-32");
                }

                try
                {
                    this.mPlatformSpecific.Crc = value;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException(ex);
                }
            }
        }

        public override Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfCompressionMethod CompressionMethod
        {
            get
            {
                // Any SharpZipLib method other than Stored or Deflated reads as Unknown.
                Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfCompressionMethod spcfCompressionMethod = Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfCompressionMethod.Unknown;

                    if (this.mPlatformSpecific.CompressionMethod == ICSharpCode.SharpZipLib.Zip.CompressionMethod.Stored)
                    {
                        return Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfCompressionMethod.Stored;
                    }
                    else if (this.mPlatformSpecific.CompressionMethod == ICSharpCode.SharpZipLib.Zip.CompressionMethod.Deflated)
                    {
                        return Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfCompressionMethod.Deflated;
                    }

                    return spcfCompressionMethod;



            }
            set
            {
                
                    // Only Stored and Deflated can be set; Unknown or any other value throws
                    // SpcfIllegalArgumentException.
                    if (value == Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfCompressionMethod.Stored)
                    {
                        this.mPlatformSpecific.CompressionMethod = ICSharpCode.SharpZipLib.Zip.CompressionMethod.Stored;
                    }
                    else if (value == Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfCompressionMethod.Deflated)
                    {
                        this.mPlatformSpecific.CompressionMethod = ICSharpCode.SharpZipLib.Zip.CompressionMethod.Deflated;
                    }
                    else
                    {
                        throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException("invalid compression method");
                    }
                
            }
        }

        public override string Comment
        {
            get
            {
                return (this.mPlatformSpecific.Comment);
            }
            set
            {
                try
                {
                    // SharpZipLib's out-of-range error for a comment it will not accept becomes
                    // SpcfIllegalArgumentException.
                    this.mPlatformSpecific.Comment = value;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException(ex);
                }
            }
        }

        /// <summary>
        /// Returns the wrapped entry itself; GetInputStream and the copy constructor use it this
        /// way.
        /// </summary>
        public ICSharpCode.SharpZipLib.Zip.ZipEntry ToSpecific()
        {
            return this.mPlatformSpecific;
        }


    
    }

    /// <summary>
    /// Reads an existing archive through SharpZipLib's ZipFile. The mode chosen at construction
    /// decides whether Close also deletes the file.
    /// </summary>
    public class SpcfZipFileImpl : Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipFile
    {
        private ICSharpCode.SharpZipLib.Zip.ZipFile mPlatformSpecific;

        public SpcfZipFileImpl(Intuit.Jalrato.Foundations.Portability.Io.SpcfFile file)
            :this(file, 1)
        {

        }
        /// <summary>
        /// Stays 1 unless the SpcfFile constructor is given 5; Close tests bit 4 of this value.
        /// </summary>
        private int mMode = 1;
        public SpcfZipFileImpl(String name)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(name, "name");
            
            // A blank or whitespace-only name, or one with no file behind it, throws before
            // SharpZipLib is called.
            if (name.Trim().Length == 0 || !Intuit.Jalrato.Foundations.Portability.Io.SpcfFile.Exists(name))
            {
                throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfFileNotFoundException();
            }

            try
            {
                this.mPlatformSpecific = new ICSharpCode.SharpZipLib.Zip.ZipFile(name);
            }
            catch(ZipException ze){ throw new Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipException(ze); }
            catch (IOException ioe) { throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException(ioe); }
        }

        public SpcfZipFileImpl(Intuit.Jalrato.Foundations.Portability.Io.SpcfFile file, int mode)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(file, "file");
            
            if (!file.Exists())
            {
                throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfFileNotFoundException();
            }

            // Only 1 and 5 are accepted. 5 differs from 1 by bit 4, which makes Close delete the
            // archive. mMode is stored only after the archive opens.
            if ((mode == 1) || (mode == 5))
            {
                try
                {
                    ICSharpCode.SharpZipLib.Zip.ZipFile zipfile = new ICSharpCode.SharpZipLib.Zip.ZipFile(file.Path);
                    this.mPlatformSpecific = zipfile;
                    this.mMode = mode;
                }
                catch (ZipException ze) { throw new Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipException(ze); }
                catch (IOException ioe) { throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException(ioe); }
            }
            else
            {
                throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException("mode value is not correct!");
            }

           
        }

        public override Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipEntry GetEntry(string name)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(name, "name");
            
            Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipEntry zipEntry = null;
            ICSharpCode.SharpZipLib.Zip.ZipEntry ze = null;
            try
            {
                // A name that is not in the archive yields null, so this method returns null
                // rather than throwing.
                ze = this.mPlatformSpecific.GetEntry(name);
            }
            catch (InvalidOperationException ioe) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalStateException(ioe); }
            if (ze != null)
            {
                // Each call builds a new wrapper around the entry that was found.
                zipEntry = new SpcfZipEntryImpl(ze);
            }

            return zipEntry;
        }


        public override Intuit.Jalrato.Foundations.Portability.Io.SpcfStream GetInputStream(Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipEntry entry)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(entry, "entry");
            System.IO.Stream zipStream = null;

            try
            {
                // The entry must be an SpcfZipEntryImpl so its SharpZipLib entry can be passed
                // back. The returned reader owns the .NET stream, and closing the reader closes
                // that stream.
                zipStream = this.mPlatformSpecific.GetInputStream(((Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.SpcfZipEntryImpl)(entry)).ToSpecific());
                Intuit.Jalrato.Foundations.Portability.Io.SpcfStream zipinputstream = new SpcfZipEntryReader(zipStream);
                return zipinputstream;
            }
            catch (ZipException ze) { throw new Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipException(ze); }
            catch (IOException ioe) { throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException(ioe); }
            catch (InvalidOperationException ioe) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalStateException(ioe); }
        }


        public override string Name
        {
            get
            {
                return (this.mPlatformSpecific.Name);
            }
        }

        public override void Close()
        {
            
            // The finally block runs even when closing throws, so with mode 5 the delete is
            // attempted whether or not the close succeeded.
            try
            {
                this.mPlatformSpecific.Close();                
            }
            catch(IOException ioe){ throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException(ioe); }
            finally
            {
                if ((this.mMode & 4) == 4)
                {
                    // Name is the archive's path as the wrapped ZipFile reports it.
                    Intuit.Jalrato.Foundations.Portability.Io.SpcfFile.Delete(this.Name);
                }

            }
        }


        public override Intuit.Jalrato.Foundations.Portability.Collections.ISpcfIterator<Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipEntry> Iterator
        {
            get 
            {
                // Each read of Iterator starts a fresh walk over the archive, and entries are
                // wrapped one at a time as the walk reaches them.
                IEnumerator zipEnum = this.mPlatformSpecific.GetEnumerator();
                SpcfZipEntryEnumerator<Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipEntry> zipEntryEnum = new SpcfZipEntryEnumerator<Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipEntry>(zipEnum);
                return (new SpcfIteratorImpl<Intuit.Jalrato.Foundations.Portability.Io.Zip.SpcfZipEntry>(zipEntryEnum));
            }
        }

        public override int ZipEntriesCount
        {
            get 
            {
                try
                {
                    // SharpZipLib's InvalidOperationException here surfaces as
                    // SpcfIllegalArgumentException.
                    return this.mPlatformSpecific.Size;
                }
                catch (InvalidOperationException iarEx) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException(iarEx); }
            }
        }

        public ICSharpCode.SharpZipLib.Zip.ZipFile ToSpecific()
        {
            return this.mPlatformSpecific;
        }
    }

    /// <summary>
    /// Turns an untyped entry enumerator into a typed one whose items are SpcfZipEntryImpl
    /// wrappers. T must be a type that SpcfZipEntryImpl can be cast to, such as SpcfZipEntry, or
    /// Current throws InvalidCastException.
    /// </summary>
    internal class SpcfZipEntryEnumerator<T> : IEnumerator<T>, IDisposable
    {

        #region Fields and properties

        private IEnumerator mEnumerator;
        #endregion


        #region Methods

        internal SpcfZipEntryEnumerator(IEnumerator en)
        {
            mEnumerator = en;

        }

        #endregion

        #region IEnumerator<T> Members

        public virtual T Current
        {
            get {
                // Goes through the untyped Current, so each read makes a new wrapper. Two reads at
                // one position give distinct objects over the same ZipEntry.
                return (T)((IEnumerator)this).Current;
            }
        }

        #endregion

        #region IEnumerator Members

        object IEnumerator.Current
        {

            get 
            { 
              return new SpcfZipEntryImpl((ICSharpCode.SharpZipLib.Zip.ZipEntry)mEnumerator.Current);

            }

         }

        public virtual bool MoveNext()
        {
                        
            return mEnumerator.MoveNext();
        }

        public virtual void Reset()
        {
            mEnumerator.Reset();
        }



        #endregion
        /// <summary>
        /// Does nothing; the wrapped enumerator is left as it is.
        /// </summary>
        public void Dispose()
        {

        }

    }

    /// <summary>
    /// A read-only, forward-only view of one entry's data stream that reports end of data the
    /// library way: Read returns -1 and ReadByte throws SpcfEofException.
    /// </summary>
    internal class SpcfZipEntryReader : Intuit.Jalrato.Foundations.Portability.Io.SpcfStream
    {
        private System.IO.Stream mStream;
        /// <summary>
        /// Set by Close once the inner stream has closed; Read and CanRead consult it.
        /// </summary>
        private bool mClosed = false;

        internal SpcfZipEntryReader(System.IO.Stream stream)
        {
            this.mStream = stream;
        }

        public override int Read(byte[] buf, int offset, int length) 
        {           
            this.EnsureOpen();
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckArrayParams(buf, offset, length);

            // A zero-length request returns 0 without touching the stream, which keeps 0 distinct
            // from the -1 end marker.
            if (length == 0) return 0;

            // ArgumentOutOfRangeException is caught before its base, ArgumentException, as C#
            // requires; both become SpcfIndexOutOfBoundsException.
            try
            {
                int readLength = this.mStream.Read(buf, offset, length); ;
                // A .NET result of 0 at end of data becomes -1. For example, a request for 512
                // bytes that gets 300 returns 300.
                return (readLength <= 0) ? -1 : readLength;
            }
            catch (System.IO.IOException ioEx) { throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException(ioEx); ;}
            catch (System.ObjectDisposedException ioEx) { throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException(ioEx); }
            catch (ArgumentOutOfRangeException orEx) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIndexOutOfBoundsException(orEx); }
            catch (ArgumentException argEx) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIndexOutOfBoundsException(argEx); }
        }

        public override void Close()
        {
            try
            {
                this.mStream.Close();
                this.mStream.Dispose();
                // Set only after both calls succeed, so a failed close leaves the reader counted
                // as open.
                this.mClosed = true;
            }
            catch(System.IO.IOException ioEx){ throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException(ioEx); ;}
        }

        /// <summary>
        /// This guard is called only from Read.
        /// </summary>
        private void EnsureOpen()
        {

            if (mClosed)
            {
                throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException("Stream closed");
            }
        }

        /// <summary>
        /// Reports false once the reader is closed, matching the check in EnsureOpen.
        /// </summary>
        public override bool CanRead()
        {
            return (!this.mClosed);
        }

        public override bool CanSeek()
        {
            return (false);
        }

        public override bool CanWrite()
        {
            return (false);
        }

        public override void Flush()
        {

        }

        /// <summary>
        /// Always 0, because the reader cannot seek and keeps no count of bytes read.
        /// </summary>
        public override long Length
        {
            get 
            {
                return (0L);
            }
        }

        public override long Position
        {
            get 
            {
                return (0L);
            }
        }

        public override byte PeekByte()
        {
            throw new Intuit.Jalrato.Foundations.Portability.SpcfInvalidOperationException("The method or operation is not implemented.");

        }

        /// <summary>
        /// Does not call EnsureOpen; errors come from the inner stream and are mapped below.
        /// </summary>
        public override byte ReadByte()
        {
            int readByte = 0;
            try
            {
                readByte = mStream.ReadByte();
            }
            catch (System.NotSupportedException notsupEx) { throw new Intuit.Jalrato.Foundations.Portability.SpcfInvalidOperationException(notsupEx); }
            catch (System.ObjectDisposedException ioEx) { throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException(ioEx); }
            catch (System.IO.IOException ioEx) { throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException(ioEx); }

            // A -1 from the .NET stream means end of data and becomes SpcfEofException, which
            // SpcfNativeStream.ReadByte turns back into -1.
            if (readByte == -1) throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfEofException();

            return ((byte)readByte);
        }

        /// <summary>
        /// Seeking is not possible: CanSeek is false and this method throws.
        /// </summary>
        public override long Seek(long position, Intuit.Jalrato.Foundations.Portability.Io.SpcfSeekOriginEnum origin)
        {
            throw new Intuit.Jalrato.Foundations.Portability.SpcfInvalidOperationException("The method or operation is not implemented.");

        }

        /// <summary>
        /// Writing is refused, matching CanWrite returning false.
        /// </summary>
        public override void Write(byte b)
        {
            throw new Intuit.Jalrato.Foundations.Portability.SpcfInvalidOperationException("The method or operation is not implemented.");
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new Intuit.Jalrato.Foundations.Portability.SpcfInvalidOperationException("The method or operation is not implemented.");
        }
    }

}
