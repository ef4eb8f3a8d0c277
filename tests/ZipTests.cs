/*
 * Round-trips a three-entry ZIP archive through the writer, the streaming reader and the
 * random-access file reader, and checks CRC-32 arithmetic. WriteArchive builds the archive in
 * memory, and every zip test starts from its bytes. The assertions compare against the entry
 * names, comments and data fields it uses. ReadAll drains a stream until Read returns -1, so each
 * reader's output can be compared byte for byte. The file test writes the bytes to a temporary
 * path and relies on the delete-on-close flag to remove it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;
using Xunit;

namespace Portability.Tests
{
	public class ZipTests
	{
		private static readonly byte[] StoredData = Encoding.ASCII.GetBytes("stored entry: 0123456789");
		/// <summary>
		/// "deflate me please " is 18 characters, repeated 200 times to give 3600 highly repetitive
		/// bytes that deflate shrinks well.
		/// </summary>
		private static readonly byte[] DeflatedData = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("deflate me please ", 200)));
		/// <summary>
		/// Its first byte is 0, which the reader test reads back as a single byte.
		/// </summary>
		private static readonly byte[] ThirdData = new byte[] { 0, 1, 2, 250, 251, 252 };

		private static long Crc(byte[] data)
		{
			SpcfCRC32 crc = SpcfCRC32.CreateInstance();
			crc.Update(data);
			return crc.Value;
		}

		/// <summary>
		/// An archive of three entries: one stored (size and CRC given up front), two deflated.
		/// </summary>
		private static byte[] WriteArchive()
		{
			SpcfMemoryStream target = SpcfMemoryStream.CreateInstance();
			SpcfZipWriter zip = SpcfZipWriter.CreateInstance(target);
			zip.Comment = "three entries";

			SpcfZipEntry stored = SpcfZipEntry.CreateInstance("docs/stored.txt");
			stored.CompressionMethod = SpcfCompressionMethod.Stored;
			// A stored entry gets its size and CRC set before its data is written, while the
			// deflated entries leave both unset.
			stored.Size = StoredData.Length;
			stored.Crc = Crc(StoredData);
			stored.Comment = "kept as is";
			zip.PutNextEntry(stored);
			zip.Write(StoredData, 0, StoredData.Length);
			zip.CloseEntry();

			SpcfZipEntry deflated = SpcfZipEntry.CreateInstance("docs/deflated.txt");
			deflated.CompressionMethod = SpcfCompressionMethod.Deflated;
			zip.PutNextEntry(deflated);
			// Writing in two calls (100 bytes, then 3500) checks that one entry can span several
			// Write calls.
			zip.Write(DeflatedData, 0, 100);
			zip.Write(DeflatedData, 100, DeflatedData.Length - 100);
			zip.CloseEntry();

			zip.DefaultCompressionLevel = 9;
			zip.PutNextEntry(SpcfZipEntry.CreateInstance("bin/third.dat"));
			zip.Write(ThirdData);
			zip.Finish();
			// The bytes are copied after Finish, so the archive is complete, and before Close.
			byte[] archive = target.ToArray();
			zip.Close();
			return archive;
		}

		private static byte[] ReadAll(SpcfStream s)
		{
			MemoryStream all = new MemoryStream();
			byte[] buf = new byte[64];
			int n;
			// End of stream is signalled by -1, not 0, so the loop only stops on -1.
			while ((n = s.Read(buf, 0, buf.Length)) != -1)
				all.Write(buf, 0, n);
			return all.ToArray();
		}

		[Fact]
		public void ZipWriter_WritesStoredAndDeflatedEntries()
		{
			byte[] archive = WriteArchive();
			// Local header signature, and the stored bytes appear verbatim while the deflated ones don't.
			Assert.Equal(new byte[] { 0x50, 0x4B, 0x03, 0x04 }, archive.Take(4).ToArray());
			string raw = Encoding.ASCII.GetString(archive);
			Assert.Contains("stored entry: 0123456789", raw);
			// Two back-to-back repeats would appear in the raw bytes if the entry were not
			// compressed.
			Assert.DoesNotContain("deflate me please deflate me please", raw);
			// The whole archive is smaller than the 3600 bytes of the deflated entry's data, which
			// only holds if that entry was compressed.
			Assert.True(archive.Length < DeflatedData.Length);
			Assert.Contains("three entries", raw);
		}

		[Fact]
		public void ZipReader_ReadsEntriesBackWithSameBytesAndCrcs()
		{
			SpcfZipReader reader = SpcfZipReader.CreateInstance(SpcfMemoryStream.CreateInstance(WriteArchive()));

			SpcfZipEntry e = reader.NextEntry;
			Assert.Equal("docs/stored.txt", e.Name);
			Assert.Equal(SpcfCompressionMethod.Stored, e.CompressionMethod);
			Assert.Equal(Crc(StoredData), e.Crc);
			// Available reports 1 while the entry still has data and 0 once it is drained.
			Assert.Equal(1, reader.Available());
			// After skipping 7 bytes, the rest read back is StoredData from index 7 on.
			Assert.Equal(7L, reader.Skip(7));
			Assert.Equal(StoredData.Skip(7).ToArray(), ReadAll(reader));
			Assert.Equal(-1, reader.Read());

			e = reader.NextEntry;
			Assert.Equal("docs/deflated.txt", e.Name);
			Assert.Equal(SpcfCompressionMethod.Deflated, e.CompressionMethod);
			byte[] got = ReadAll(reader);
			Assert.Equal(DeflatedData, got);
			Assert.Equal(Crc(DeflatedData), Crc(got));
			Assert.Equal(Crc(DeflatedData), e.Crc);
			Assert.Equal(0, reader.Available());

			e = reader.NextEntry;
			Assert.Equal("bin/third.dat", e.Name);
			Assert.Equal(0, reader.Read());
			reader.CloseEntry();
			// After the last entry, NextEntry returns null.
			Assert.Null(reader.NextEntry);
			reader.Close();
		}

		[Fact]
		public void ZipFile_EntriesByNameStreamsIterationCount()
		{
			// A GUID in "N" form makes the temp file name unique per run.
			string path = Path.Combine(Path.GetTempPath(), "ziptests-" + Guid.NewGuid().ToString("N") + ".zip");
			File.WriteAllBytes(path, WriteArchive());
			SpcfZipFile zf = SpcfZipFile.CreateInstance(SpcfFile.CreateInstance(path), SpcfZipFile.OpenRead | SpcfZipFile.OpenDelete);
			try
			{
				Assert.Equal(3, zf.ZipEntriesCount);
				ISpcfIterator<SpcfZipEntry> it = zf.Iterator;
				string names = "";
				while (it.HasNext())
					names += it.Next().Name + ";";
				Assert.Equal("docs/stored.txt;docs/deflated.txt;bin/third.dat;", names);

				SpcfZipEntry stored = zf.GetEntry("docs/stored.txt");
				Assert.Equal("kept as is", stored.Comment);
				Assert.Equal(SpcfCompressionMethod.Stored, stored.CompressionMethod);
				Assert.Equal(StoredData.Length, stored.Size);
				Assert.Equal(StoredData, ReadAll(zf.GetInputStream(stored)));

				SpcfZipEntry deflated = zf.GetEntry("docs/deflated.txt");
				Assert.Equal(Crc(DeflatedData), deflated.Crc);
				Assert.Equal(DeflatedData.Length, deflated.Size);
				Assert.True(deflated.CompressedSize < deflated.Size);
				Assert.Equal(DeflatedData, ReadAll(zf.GetInputStream(deflated)));
				Assert.Equal(ThirdData, ReadAll(zf.GetInputStream(zf.GetEntry("bin/third.dat"))));

				// Harmless mistake: asking for an entry that isn't there.
				Assert.Null(zf.GetEntry("docs/missing.txt"));
			}
			finally
			{
				// Closing in finally also removes the file when an assertion fails, because of
				// OpenDelete.
				zf.Close();
			}
			// Opened with OpenDelete, so closing removes the archive.
			Assert.False(File.Exists(path));
			Assert.Throws<SpcfFileNotFoundException>(() => SpcfZipFile.CreateInstance(path));
		}

		[Fact]
		public void Crc32_KnownValues()
		{
			SpcfCRC32 crc = SpcfCRC32.CreateInstance();
			crc.Update(Encoding.ASCII.GetBytes("123456789"));
			Assert.Equal(0xCBF43926L, crc.Value);

			crc.Reset();
			Assert.Equal(0L, crc.Value);
			// Offset 2 with length 4 selects "1234", so the three updates feed the same nine bytes
			// as the one-shot update and must give the same value.
			crc.Update(Encoding.ASCII.GetBytes("xx1234yy"), 2, 4);
			crc.Update('5');
			crc.Update(Encoding.ASCII.GetBytes("6789"), 0, 4);
			Assert.Equal(0xCBF43926L, crc.Value);
			// Offset 2 plus length 5 reaches index 7, past the 4-byte array, so it throws.
			Assert.Throws<Intuit.Jalrato.Foundations.Portability.SpcfIndexOutOfBoundsException>(() => crc.Update(new byte[4], 2, 5));
		}
	}
}
