/*
 * Exercises the portable file, directory, stream, reader/writer and bit-converter types against a
 * private temporary directory and in-memory streams. xUnit builds a new IoTests instance for each
 * test, so each test gets its own uniquely named directory from the constructor, and Dispose
 * deletes it with everything inside. Typed binary data goes through one writer helper and one
 * checker helper, so the same 29-byte record can be compared across memory, file and wrapped .NET
 * streams in both byte orders. Expected bytes are read with System.IO directly, which checks the
 * portable layer against the platform rather than against itself.
 */
using System;
using System.IO;
using System.Linq;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Io;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect;
using Xunit;

namespace Portability.Tests
{
	public class IoTests : IDisposable
	{
		/// <summary>
		/// A GUID without dashes makes the directory name unique, so tests in parallel never share
		/// files.
		/// </summary>
		private readonly string mRoot = Path.Combine(Path.GetTempPath(), "iotests-" + Guid.NewGuid().ToString("N"));

		public IoTests()
		{
			SpcfDirectory.CreateDirectory(mRoot);
		}

		public void Dispose()
		{
			// Deleting recursively removes every file and folder the test created.
			if (Directory.Exists(mRoot)) Directory.Delete(mRoot, true);
		}

		private string P(params string[] parts)
		{
			return Path.Combine(new[] { mRoot }.Concat(parts).ToArray());
		}

		private static void WriteBytes(string path, byte[] data)
		{
			// Writes the whole array under an exclusive lock and closes the stream, so later opens
			// of the path are not refused.
			SpcfStream s = SpcfFile.OpenForBinaryWriting(path, SpcfFileLockEnum.Exclusive);
			s.Write(data);
			s.Close();
		}

		[Fact]
		public void FilesAndDirectories_CreateListCopyMoveDelete()
		{
			SpcfDirectory sub = SpcfDirectory.CreateDirectory(P("sub"));
			SpcfFile a = SpcfFile.CreateFile(P("sub", "a.txt"));
			WriteBytes(P("sub", "b.bin"), new byte[] { 1, 2, 3, 4, 5 });
			SpcfDirectory.CreateDirectory(P("sub", "inner"));

			Assert.True(a.Exists());
			// A freshly created file is empty, and the static GetLength reads a size by path
			// without an instance.
			Assert.Equal(0L, a.Length);
			Assert.Equal(5L, SpcfFile.GetLength(P("sub", "b.bin")));
			Assert.Equal("a.txt", a.Name);
			Assert.Equal("txt", a.FileExtension);
			Assert.Equal(P("sub", "a.txt"), a.Path);
			Assert.Equal(P("sub"), a.ParentPath);
			Assert.Equal("sub", a.ParentName);

			// List returns bare names of files and subdirectories alike, in no guaranteed order,
			// hence the sort.
			Assert.Equal(new[] { "a.txt", "b.bin", "inner" }, sub.List().OrderBy(n => n).ToArray());
			SpcfFileSystemEntry[] entries = sub.ListEntries();
			Assert.Equal(2, entries.Count(e => e.IsFile()));
			Assert.Equal(1, entries.Count(e => e.IsDirectory()));

			Assert.True(SpcfFile.Copy(P("sub", "b.bin"), P("sub", "c.bin")));
			Assert.Equal(5L, SpcfFile.GetLength(P("sub", "c.bin")));
			// Move updates the instance itself, so its Name reports the new name afterwards.
			Assert.True(a.Move(P("sub", "moved.txt")));
			Assert.Equal("moved.txt", a.Name);
			Assert.False(SpcfFile.Exists(P("sub", "a.txt")));
			// Moving onto an existing file throws instead of overwriting.
			Assert.Throws<SpcfFileAlreadyExistsException>(() => SpcfFile.Move(P("sub", "b.bin"), P("sub", "c.bin")));

			// The directory copy includes the files and the empty subdirectory.
			Assert.True(SpcfDirectory.Copy(P("sub"), P("copy")));
			Assert.Equal(new[] { "b.bin", "c.bin", "inner", "moved.txt" }, SpcfDirectory.List(P("copy")).OrderBy(n => n).ToArray());
			Assert.True(SpcfDirectory.Move(P("copy"), P("copy2")));
			Assert.False(SpcfDirectory.Exists(P("copy")));
			// Not empty: refused.
			Assert.False(SpcfDirectory.Delete(P("copy2")));
			// The inner directory is empty, so this delete succeeds where the one above was
			// refused.
			Assert.True(SpcfDirectory.Delete(P("copy2", "inner")));
			Assert.True(SpcfFile.Delete(P("sub", "c.bin")));
			Assert.False(SpcfFile.Exists(P("sub", "c.bin")));

			// Harmless mistake: opening a file that isn't there.
			Assert.Throws<SpcfFileNotFoundException>(() => SpcfFile.OpenForBinaryReading(P("nope.bin")));
			Assert.Throws<SpcfFileNotFoundException>(() => SpcfFile.OpenForTextReading(P("nope.txt")));
		}

		[Fact]
		public void FileOpens_TextInTwoEncodings_WriteAppendRead()
		{
			string u8 = P("u8.txt"), u16 = P("u16.txt");
			// WriteLine ends the first line, but Write leaves line2 open, so the appended +more
			// joins it on one line.
			SpcfWriter w = SpcfFile.OpenForTextWriting(u8, SpcfFileLockEnum.Exclusive, SpcfEncoding.Utf8);
			w.WriteLine("Grüße");
			w.Write("line2");
			w.Close();
			w = SpcfFile.OpenForTextAppending(u8, SpcfFileLockEnum.None, SpcfEncoding.Utf8);
			w.WriteLine("+more");
			// The euro sign is written with no line end, as the last character of the file.
			w.Write('€');
			w.Close();
			// The unmarked big-endian UTF-16 file has no byte-order mark, so its five characters
			// take exactly ten bytes, high byte first.
			w = SpcfFile.OpenForTextWriting(u16, SpcfFileLockEnum.None, SpcfEncoding.Utf16BigEndianUnmarked);
			w.Write("Grüße".ToCharArray());
			w.Close();

			Assert.Equal(new byte[] { 0, 0x47, 0, 0x72, 0, 0xFC, 0, 0xDF, 0, 0x65 }, File.ReadAllBytes(u16));
			SpcfReader r = SpcfFile.OpenForTextReading(u16, SpcfFileLockEnum.Shared, SpcfEncoding.Utf16BigEndianUnmarked);
			Assert.Equal("Grüße", r.ReadLine());
			// The only line has no terminator, yet it is returned once, and then ReadLine yields
			// null.
			Assert.Null(r.ReadLine());
			r.Close();

			r = SpcfFile.OpenForTextReading(u8, SpcfFileLockEnum.None, SpcfEncoding.Utf8);
			Assert.Equal("Grüße", r.ReadLine());
			Assert.Equal("line2+more", r.ReadLine());
			Assert.Equal('€', r.ReadChar());
			// At end of stream the array read returns -1, while ReadChar throws SpcfEofException.
			Assert.Equal(-1, r.Read(new char[4], 0, 4));
			Assert.Throws<SpcfEofException>(() => r.ReadChar());
			r.Close();

			// A random-access open keeps the content and overwrites in place.
			SpcfStream s = SpcfFile.OpenForBinaryRandomAccess(u8, SpcfFileLockEnum.Exclusive);
			// The first byte is G, a single byte in UTF-8, so overwriting it with g leaves the
			// remaining bytes intact.
			Assert.Equal((byte)'G', s.ReadByte());
			s.Seek(0, SpcfSeekOriginEnum.FromBeginning);
			s.Write((byte)'g');
			s.Close();
			Assert.StartsWith("grüße", File.ReadAllText(u8));
		}

		[Fact]
		public void FileLock_ConflictWithinOneProcess_RaisesFileLockException()
		{
			string path = P("locked.bin");
			WriteBytes(path, new byte[] { 9, 8, 7 });
			// While this exclusive holder is open, the three opens below fail with
			// SpcfFileLockException, even one asking for no lock at all.
			SpcfStream holder = SpcfFile.OpenForBinaryRandomAccess(path, SpcfFileLockEnum.Exclusive);
			try
			{
				Assert.Throws<SpcfFileLockException>(() => SpcfFile.OpenForBinaryReading(path, SpcfFileLockEnum.None));
				Assert.Throws<SpcfFileLockException>(() => SpcfFile.OpenForTextReading(path, SpcfFileLockEnum.Shared, SpcfEncoding.Utf8));
				Assert.Throws<SpcfFileLockException>(() => SpcfFile.OpenForTextAppending(path, SpcfFileLockEnum.None, SpcfEncoding.Utf8));
			}
			finally
			{
				// Closing in finally releases the lock even if an assertion fails, so the shared
				// open after it succeeds.
				holder.Close();
			}
			SpcfStream again = SpcfFile.OpenForBinaryReading(path, SpcfFileLockEnum.Shared);
			Assert.Equal(new byte[] { 9, 8, 7 }, again.ReadBytes(3));
			again.Close();
		}

		private static void WriteTyped(SpcfStream s)
		{
			// The record is 4 + 2 + 8 + 8 + 4 + 2 + 1 = 29 bytes: int, short, long, double, float,
			// a two-byte char and a one-byte boolean.
			s.Write(0x01020304);
			s.Write((short)-2);
			s.Write(0x1122334455667788L);
			s.Write(1.5d);
			s.Write(2.25f);
			s.Write('Ж');
			s.Write(true);
		}

		private static void CheckTyped(SpcfStream s)
		{
			// Reads must follow the write order exactly, since the stream carries no type tags.
			Assert.Equal(0x01020304, s.ReadInt());
			Assert.Equal((short)-2, s.ReadShort());
			Assert.Equal(0x1122334455667788L, s.ReadLong());
			Assert.Equal(1.5d, s.ReadDouble());
			Assert.Equal(2.25f, s.ReadFloat());
			Assert.Equal('Ж', s.ReadChar());
			Assert.True(s.ReadBoolean());
		}

		[Fact]
		public void Streams_TypedReadsWritesBothByteOrders_SeekPeek()
		{
			// The first record uses the default big-endian order; setting ByteOrder affects only
			// later writes, so the array holds one record in each order.
			SpcfMemoryStream m = SpcfFactory.Instance.CreateMemoryStream(null);
			WriteTyped(m);
			m.ByteOrder = SpcfByteOrderEnum.LittleEndian;
			WriteTyped(m);
			byte[] all = m.ToArray();
			Assert.Equal(2 * 29, all.Length);
			// The int 0x01020304 shows the order: bytes 1, 2, 3, 4 at offset 0 and 4, 3, 2, 1 at
			// offset 29.
			Assert.Equal(new byte[] { 1, 2, 3, 4 }, all.Take(4).ToArray());
			Assert.Equal(new byte[] { 4, 3, 2, 1 }, all.Skip(29).Take(4).ToArray());

			SpcfMemoryStream back = SpcfMemoryStream.CreateInstance(all);
			// PeekByte returns the next byte without advancing Position.
			Assert.Equal(1, back.PeekByte());
			Assert.Equal(0L, back.Position);
			CheckTyped(back);
			back.ByteOrder = SpcfByteOrderEnum.LittleEndian;
			CheckTyped(back);

			// The same through a file stream and through a wrapped .NET stream.
			string path = P("typed.bin");
			// The file written little-endian must match the second half of the memory array byte
			// for byte.
			SpcfStream f = SpcfFile.OpenForBinaryWriting(path);
			f.ByteOrder = SpcfByteOrderEnum.LittleEndian;
			WriteTyped(f);
			f.Close();
			Assert.Equal(all.Skip(29).ToArray(), File.ReadAllBytes(path));
			f = SpcfFile.OpenForBinaryReading(path);
			f.ByteOrder = SpcfByteOrderEnum.LittleEndian;
			// Seeking -1 from the end lands on the boolean true, byte 1; the start plus 2 lands
			// inside the little-endian int 4, 3, 2, 1, on byte 2.
			f.Seek(-1, SpcfSeekOriginEnum.FromEnd);
			Assert.Equal(1, f.PeekByte());
			f.Seek(0, SpcfSeekOriginEnum.FromBeginning);
			f.Seek(2, SpcfSeekOriginEnum.FromCurrentPosition);
			Assert.Equal(2, f.PeekByte());
			f.Seek(0, SpcfSeekOriginEnum.FromBeginning);
			CheckTyped(f);
			// After all 29 bytes, a further ReadInt throws SpcfEofException.
			Assert.Throws<SpcfEofException>(() => f.ReadInt());
			f.Close();

			// The wrapper over a plain MemoryStream uses big-endian, matching the checks, and must
			// be rewound before reading back.
			SpcfStream n = new SpcfStreamImpl(new MemoryStream());
			WriteTyped(n);
			n.Seek(0, SpcfSeekOriginEnum.FromBeginning);
			Assert.Equal(1, n.PeekByte());
			CheckTyped(n);
			Assert.Throws<SpcfEofException>(() => n.ReadInt());
		}

		[Fact]
		public void ReaderWriter_OverStreamInTwoEncodings()
		{
			SpcfMemoryStream m = SpcfMemoryStream.CreateInstance();
			// UTF-16 little-endian without a mark: each char takes two bytes, low byte first, and
			// the stream starts directly with the first character.
			SpcfWriter w = SpcfWriter.CreateInstance(m, SpcfEncoding.Utf16LittleEndianUnmarked);
			w.WriteLine("één");
			w.Write("twee");
			// Flush pushes the buffered text into the memory stream before its bytes are copied
			// out.
			w.Flush();
			byte[] bytes = m.ToArray();
			Assert.Equal(new byte[] { 0xE9, 0, 0xE9, 0, 0x6E, 0 }, bytes.Take(6).ToArray());
			w.Close();

			SpcfReader r = SpcfReader.CreateInstance(SpcfMemoryStream.CreateInstance(bytes), SpcfEncoding.Utf16LittleEndianUnmarked);
			Assert.Equal("één", r.ReadLine());
			// ReadChars takes two characters from the middle of a line, and the next ReadLine
			// returns only the rest of that line.
			Assert.Equal(new[] { 't', 'w' }, r.ReadChars(2));
			Assert.Equal("ee", r.ReadLine());
			Assert.Null(r.ReadLine());
			r.Close();

			SpcfMemoryStream latin = SpcfMemoryStream.CreateInstance();
			w = SpcfWriter.CreateInstance(latin, SpcfEncoding.Latin1);
			w.Write("café");
			w.Flush();
			// Latin-1 stores é as one byte, so café is four bytes.
			Assert.Equal(new byte[] { 0x63, 0x61, 0x66, 0xE9 }, latin.ToArray());
		}

		[Fact]
		public void StringReaderWriter_RoundTrip()
		{
			SpcfStringWriter w = SpcfStringWriter.CreateInstance();
			w.Write("ab");
			w.Write('c');
			w.WriteLine();
			// Offset 1 and count 2 take yz out of xyz.
			w.Write("xyz".ToCharArray(), 1, 2);
			string text = w.StringBuilder.ToString();
			// WriteLine with no text writes SpcfSystem.NewLine, the separator that ReadLine then
			// splits on.
			Assert.Equal("abc" + SpcfSystem.NewLine + "yz", text);

			SpcfStringReader r = SpcfStringReader.CreateInstance(text);
			Assert.Equal("abc", r.ReadLine());
			char[] buf = new char[5];
			// Read returns the number of chars it got, 2 of the 5 asked for, and -1 once the text
			// is exhausted.
			Assert.Equal(2, r.Read(buf, 0, 5));
			Assert.Equal("yz", new string(buf, 0, 2));
			Assert.Equal(-1, r.Read(buf, 0, 5));
			r.Close();
			// Reading after Close throws SpcfIOException.
			Assert.Throws<SpcfIOException>(() => r.ReadLine());
		}

		[Fact]
		public void BitConverters_BigAndLittleEndian()
		{
			SpcfBitConverter big = SpcfBitConverter.CreateInstance(SpcfByteOrderEnum.BigEndian);
			SpcfBitConverter little = SpcfBitConverter.CreateInstance(SpcfByteOrderEnum.LittleEndian);
			// Each converter fixes its byte order when created, so the same int yields reversed
			// arrays.
			Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, big.FromInt(0x12345678));
			Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12 }, little.FromInt(0x12345678));
			Assert.Equal(new byte[] { 0xFF, 0xFE }, big.FromShort(-2));
			Assert.Equal(new byte[] { 0x3F, 0xF8, 0, 0, 0, 0, 0, 0 }, big.FromDouble(1.5d));
			Assert.Equal(new byte[] { 0, 0, 0xC0, 0x3F }, little.FromFloat(1.5f));
			Assert.Equal(new byte[] { 0x04, 0x16 }, big.FromChar('Ж'));

			// Each converter restores the value it encoded, and reading the same two bytes in each
			// order gives 0x0102 or 0x0201.
			Assert.Equal(-123456789012345L, big.ToLong(big.FromLong(-123456789012345L)));
			Assert.Equal(-123456789012345L, little.ToLong(little.FromLong(-123456789012345L)));
			Assert.Equal(0x0102, big.ToShort(new byte[] { 1, 2 }));
			Assert.Equal(0x0201, little.ToShort(new byte[] { 1, 2 }));
			Assert.Equal('Ж', little.ToChar(new byte[] { 0x16, 0x04 }));
			Assert.True(big.ToBoolean(big.FromBoolean(true)));
			Assert.False(little.ToBoolean(little.FromBoolean(false)));
		}

		[Fact]
		public void Slip_RootDirectoryListingKeepsWholeNames()
		{
			// The root path ends in a separator, so cutting its length off each full entry leaves
			// the whole name; the listing must match these names with none clipped, and requiring
			// more than one entry keeps the check from passing trivially.
			string root = Path.GetPathRoot(mRoot);
			string[] expected = Directory.GetFileSystemEntries(root).Select(e => e.Substring(root.Length)).OrderBy(n => n).ToArray();
			Assert.True(expected.Length > 1);
			Assert.Equal(expected, SpcfDirectory.List(root).OrderBy(n => n).ToArray());
		}

		[Fact]
		public void Slip_EmbeddedResourceIsCopiedByteForByte()
		{
			// CopyResource gets a short resource name; the copy must equal, byte for byte, the
			// manifest resource read by its full name from the same assembly.
			SpcfClassImpl owner = (SpcfClassImpl)SpcfClass.CreateInstance(typeof(SpcfClass));
			Assert.True(owner.CopyResource("ExceptionStrings.resources", SpcfDirectory.CreateInstance(mRoot), "copy.resources"));
			MemoryStream expected = new MemoryStream();
			typeof(SpcfClass).Assembly.GetManifestResourceStream("Intuit.Jalrato.Foundations.Portability.SpcfPortabilityExceptionStrings.resources").CopyTo(expected);
			Assert.Equal(expected.ToArray(), File.ReadAllBytes(P("copy.resources")));
		}

		[Fact]
		public void Slip_ReadsReturnMinusOneAtEnd()
		{
			// Over three bytes, the first read returns 3, the next returns -1 at end, and a
			// zero-length request returns 0 instead of -1.
			SpcfStream s = new SpcfStreamImpl(new MemoryStream(new byte[] { 1, 2, 3 }));
			byte[] buf = new byte[8];
			Assert.Equal(3, s.Read(buf, 0, 8));
			Assert.Equal(-1, s.Read(buf, 0, 8));
			Assert.Equal(0, s.Read(buf, 0, 0));

			// The .NET adapter ends as System.IO.Stream.ReadByte does.
			SpcfNativeStream native = new SpcfNativeStream(SpcfMemoryStream.CreateInstance(new byte[] { 7 }));
			Assert.Equal(7, native.ReadByte());
			Assert.Equal(-1, native.ReadByte());
		}
	}
}
