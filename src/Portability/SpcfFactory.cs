/*
 * Declares the abstract set of creation methods through which the portability layer builds its
 * collections, calendars, text and number helpers, type descriptors, zip, network, file,
 * threading, resource, security and crypto objects, so callers depend only on the abstract Spcf
 * types. A single factory is reached through the static Instance property, which returns the
 * protected static sFactory field. The static constructor calls
 * SpcfPortabilityUtilNT.InitializeFactory before the class is first used, so any static access,
 * Instance included, triggers that call first. Apart from Instance and CreateMemoryStream, every
 * member is abstract and must be supplied by a concrete subclass.
 */
namespace Intuit.Jalrato.Foundations.Portability
{
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Crypto;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;
using Intuit.Jalrato.Foundations.Portability.Net;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Portability.Resources;
using Intuit.Jalrato.Foundations.Portability.Security;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;
using Intuit.Jalrato.Foundations.Portability.Threading;
using Intuit.Jalrato.Foundations.Portability.Util;

public abstract class SpcfFactory
{
	/// <summary>
	/// Holds the factory returned by Instance. It is null until something assigns it, and because
	/// it is protected, a subclass can set it.
	/// </summary>
	protected static SpcfFactory sFactory = null;

	/// <summary>
	/// The runtime runs this once, before the first static member access or instance creation, so
	/// InitializeFactory has already run by the time any caller reads Instance.
	/// </summary>
	static SpcfFactory()
	{
		SpcfPortabilityUtilNT.InitializeFactory();
	}

	#region Collections
	public abstract SpcfArraysUtil CreateArraysUtil();
	public abstract SpcfCollectionsUtil CreateCollectionsUtil();
	/// <summary>
	/// Each collection kind comes in overloads that take nothing, an SpcfClass type parameter, an
	/// initial capacity, or capacity and type parameter together. The SpcfClass arguments are the
	/// same descriptor type that CreateClass returns.
	/// </summary>
	public abstract SpcfArrayList<T> CreateArrayList<T>();
	public abstract SpcfArrayList<T> CreateArrayList<T>(SpcfClass typeParam);
	public abstract SpcfArrayList<T> CreateArrayList<T>(int initialCapacity);
	public abstract SpcfArrayList<T> CreateArrayList<T>(int initialCapacity, SpcfClass typeParam);
	public abstract SpcfStack<T> CreateStack<T>();
	public abstract SpcfStack<T> CreateStack<T>(SpcfClass typeParam);
	public abstract SpcfStack<T> CreateStack<T>(int initialCapacity);
	public abstract SpcfStack<T> CreateStack<T>(int initialCapacity, SpcfClass typeParam);
	public abstract SpcfTreeSet<T> CreateTreeSet<T>();
	public abstract SpcfTreeSet<T> CreateTreeSet<T>(SpcfClass typeParam);
	/// <summary>
	/// The tree set and tree map also accept an ISpcfComparator typed over the element or the key
	/// respectively, not over the value.
	/// </summary>
	public abstract SpcfTreeSet<T> CreateTreeSet<T>(ISpcfComparator<T> c);
	public abstract SpcfTreeMap<K, V> CreateTreeMap<K, V>();
	/// <summary>
	/// Map overloads take two SpcfClass arguments, matching the two generic parameters K and V.
	/// </summary>
	public abstract SpcfTreeMap<K, V> CreateTreeMap<K, V>(SpcfClass param1, SpcfClass param2);
	public abstract SpcfTreeMap<K, V> CreateTreeMap<K, V>(ISpcfComparator<K> c);
	public abstract SpcfHashMap<K, V> CreateHashMap<K, V>(SpcfClass param1, SpcfClass param2);
	public abstract SpcfHashMap<K, V> CreateHashMap<K, V>();
	public abstract SpcfHashMap<K, V> CreateHashMap<K, V>(int initialCapacity);
	public abstract SpcfHashMap<K, V> CreateHashMap<K, V>(int initialCapacity, SpcfClass param1, SpcfClass param2);
	public abstract SpcfLinkedHashMap<K, V> CreateLinkedHashMap<K, V>();
	public abstract SpcfLinkedHashMap<K, V> CreateLinkedHashMap<K, V>(SpcfClass param1, SpcfClass param2);
	public abstract SpcfLinkedHashMap<K, V> CreateLinkedHashMap<K, V>(int initialCapacity);
	public abstract SpcfLinkedHashMap<K, V> CreateLinkedHashMap<K, V>(int initialCapacity, SpcfClass param1, SpcfClass param2);
	public abstract SpcfHashSet<T> CreateHashSet<T>();
	public abstract SpcfHashSet<T> CreateHashSet<T>(SpcfClass typeParam);
	public abstract SpcfHashSet<T> CreateHashSet<T>(int initialCapacity);
	public abstract SpcfHashSet<T> CreateHashSet<T>(int initialCapacity, SpcfClass typeParam);
	public abstract SpcfHashSet<T> CreateHashSet<T>(SpcfCollection<T> c);
	public abstract SpcfQueue<T> CreateQueue<T>();
	public abstract SpcfQueue<T> CreateQueue<T>(SpcfClass typeParam);
	/// <summary>
	/// The empty-collection methods return the general SpcfSet, SpcfList and SpcfMap types rather
	/// than a specific implementation type.
	/// </summary>
	public abstract SpcfSet<T> CreateEmptySet<T>();
	public abstract SpcfSet<T> CreateEmptySet<T>(SpcfClass typeParam);
	public abstract SpcfList<T> CreateEmptyList<T>();
	public abstract SpcfList<T> CreateEmptyList<T>(SpcfClass typeParam);
	public abstract SpcfMap<K, V> CreateEmptyMap<K, V>();
	public abstract SpcfMap<K, V> CreateEmptyMap<K, V>(SpcfClass param1, SpcfClass param2);
	#endregion Collections

	#region Util
	public abstract SpcfSystem CreateSystem();
	public abstract SpcfCalendar CreateCalendar();
	public abstract SpcfCalendar CreateCalendar(SpcfTimeZone zone);
	/// <summary>
	/// The calendar overloads combine two independent choices: how the moment is given (now, a
	/// date, a date and time down to milliseconds, or a millisecond count as long) and whether an
	/// SpcfTimeZone is supplied.
	/// </summary>
	public abstract SpcfCalendar CreateCalendar(int year, int month, int day, int hour, int minute, int second, int millisecond);
	public abstract SpcfCalendar CreateCalendar(int year, int month, int day, int hour, int minute, int second, int millisecond, SpcfTimeZone zone);
	public abstract SpcfCalendar CreateCalendar(int year, int month, int day);
	public abstract SpcfCalendar CreateCalendar(int year, int month, int day, SpcfTimeZone zone);
	public abstract SpcfCalendar CreateCalendar(long milliseconds);
	public abstract SpcfCalendar CreateCalendar(long milliseconds, SpcfTimeZone zone);
	public abstract SpcfMath CreateMath();

	public abstract SpcfStringUtil CreateStringUtil();
	public abstract SpcfStringBuilder CreateStringBuilder();
	public abstract SpcfStringBuilder CreateStringBuilder(string str);
	public abstract SpcfStringBuilder CreateStringBuilder(SpcfStringBuilder str);
	public abstract SpcfStringBuilder CreateStringBuilder(char[] buffer);
	public abstract SpcfStringBuilder CreateStringBuilder(int capacity);
	/// <summary>
	/// Byte-array overloads take an offset and length into the buffer, and one of them adds an
	/// SpcfEncoding.
	/// </summary>
	public abstract SpcfStringBuilder CreateStringBuilder(byte[] buffer, int offset, int length);
	public abstract SpcfStringBuilder CreateStringBuilder(byte[] buffer, int offset, int length, SpcfEncoding encoding);
	public abstract SpcfDateFormat CreateDateFormat();
	public abstract SpcfDateFormat CreateDateFormat(SpcfLocaleInfo localeInfo);
	public abstract SpcfNumberFormat CreateNumberFormat();
	public abstract SpcfNumberFormat CreateNumberFormat(SpcfLocaleInfo localeInfo);
	public abstract SpcfDecimal CreateDecimal(string decimalString);
	public abstract SpcfDecimal CreateDecimal(byte[] bytes);
	public abstract SpcfDecimal CreateDecimal(double decimalVar);
	public abstract SpcfDecimal CreateDecimal(long decimalVar);
	public abstract SpcfDecimal CreateDecimal(int sign, long integerPart, int fractionalPart, int scale);
    #endregion Util
	#region Reflect
	/// <summary>
	/// CreateClass and CreateClassFromInstance produce SpcfClass descriptors either from a
	/// System.Type or from an object, with an optional typeParams array of further descriptors.
	/// </summary>
	public abstract SpcfClass CreateClass(System.Type c);
	public abstract SpcfClass CreateClass(System.Type c, SpcfClass[] typeParams);
	public abstract SpcfClass CreateClass();
	public abstract SpcfVersion CreateVersion(string ver);
	public abstract SpcfPortabilityResolver CreatePortabilityResolver();
	public abstract SpcfClass CreateClassFromInstance(object classInstance);
	public abstract SpcfClass CreateClassFromInstance(object classInstance, SpcfClass[] typeParams);
	#endregion
	#region Text.RegularExpressions
	public abstract SpcfPattern CreateRegexPattern(string regex);
	public abstract SpcfPattern CreateRegexPattern(string regex, int options);
	#endregion
	#region IO.Zip
	public abstract SpcfZipReader CreateZipReader(SpcfStream zipIn);
	public abstract SpcfZipWriter CreateZipWriter(SpcfStream zipOut);
	public abstract SpcfZipEntry CreateZipEntry(string zipEntryName);
	public abstract SpcfZipFile CreateZipFile(SpcfFile file);
	public abstract SpcfZipFile CreateZipFile(string name);
	public abstract SpcfZipFile CreateZipFile(SpcfFile file, int mode);
	#endregion
	#region CRC32
	public abstract SpcfCRC32 CreateCRC32();
	#endregion
	#region Net
	/// <summary>
	/// A URL can be built from one spec string or from protocol, host and file, with an optional
	/// port between host and file.
	/// </summary>
	public abstract SpcfUrl CreateUrl(string spec);
	public abstract SpcfUrlDecoder CreateUrlDecoder();
	public abstract SpcfUrlEncoder CreateUrlEncoder();
	/* ..................... createUrl ...... */
	public abstract SpcfUrl CreateUrl(string protocol, string host, string file);
	/* ..................... createUrl ...... */
	public abstract SpcfUrl CreateUrl(string protocol, string host, int port, string file);
	#endregion
	#region Io
	public abstract SpcfFile CreateFile(string path);
	public abstract SpcfDirectory CreateDirectory(string path);
	/// <summary>
	/// Readers and writers are layered over a binary SpcfStream with the given SpcfEncoding.
	/// </summary>
	public abstract SpcfReader CreateReader(SpcfStream binaryStream, SpcfEncoding encoding);
	public abstract SpcfWriter CreateWriter(SpcfStream binaryStream, SpcfEncoding encoding);
	public abstract SpcfBitConverter CreateBitConverter(SpcfByteOrderEnum byteOrder);
	#endregion
	#region Threading
	/// <summary>
	/// A thread can be created around an ISpcfRunnable or without one.
	/// </summary>
	public abstract SpcfThread CreateThread(ISpcfRunnable runnableObject);
	public abstract SpcfThread CreateThread();
	#endregion
	#region Resources
	/* ......................... createResourceManager ...... */
	public abstract SpcfResourceManager CreateResourceManager(string baseName, string assemblyName);
	/* ......................... createResourceManager ...... */
	public abstract SpcfResourceManager CreateResourceManager(string baseName, SpcfLocaleInfo locale, string assemblyName);
	#endregion
	#region Security
	public abstract SpcfPasswordDerivedKey CreatePasswordDerivedKey();
	public abstract SpcfUniqueId CreateUniqueId();
	public abstract SpcfUniqueId CreateUniqueId(bool initializeToRandomValue);
	public abstract SpcfUniqueId CreateUniqueId(string s);
	/* ......................... createPrincipal ...... */
	public abstract SpcfPrincipal CreatePrincipal(string id, SpcfRealm realm, string name, SpcfList<SpcfRole> roles, SpcfList<SpcfRealm> effectiveRealms);
	public abstract SpcfCurrentPrincipalStrategy CreateCurrentPrincipalStrategy();
	public abstract SpcfRole CreateRole(string name);
	public abstract SpcfRole CreateRole(string name, string roleType);
	public abstract SpcfRealm CreateRealm(string realmId);
	public abstract SpcfItemizableDecimal CreateItemizableDecimal(SpcfDecimal dec);
	public abstract SpcfItem CreateItem(string description, SpcfDecimal amount);
	public abstract SpcfTimeZone CreateLocalTimeZone();
	#endregion
	#region Crypto
	/// <summary>
	/// Cipher overloads let the algorithm be chosen, and then the cipher and padding modes as well.
	/// The parameterless one leaves all three to the implementation.
	/// </summary>
	public abstract SpcfCipher CreateCipher();
	public abstract SpcfCipher CreateCipher(SpcfCryptoAlgorithmEnum algo);
	public abstract SpcfCipher CreateCipher(SpcfCryptoAlgorithmEnum algo, SpcfCipherModeEnum mode, SpcfPaddingModeEnum padding);
	public abstract SpcfMessageDigest CreateMessageDigest(SpcfHashAlgorithmEnum algo);
	/// <summary>
	/// The crypto streams read or write through the cipher over the given stream; encrypt chooses
	/// the cipher's encryptor or decryptor.
	/// </summary>
	public abstract SpcfCryptoInputStream CreateCryptoInputStream(SpcfStream stream, SpcfCipher cipher, bool encrypt);
	public abstract SpcfCryptoOutputStream CreateCryptoOutputStream(SpcfStream stream, SpcfCipher cipher, bool encrypt);
	#endregion
	
	#region General
	/// <summary>
	/// Null and an empty array are treated alike: both give a stream from the parameterless
	/// constructor. A non-empty buffer, for example one of 16 bytes, is passed to SpcfMemoryStream.
	/// This is the only creation method with a body here, and subclasses may override it.
	/// </summary>
	public virtual SpcfMemoryStream CreateMemoryStream(byte[] buffer)
	{
		if(buffer != null && buffer.Length > 0)
			return new SpcfMemoryStream(buffer);
		else 
			return new SpcfMemoryStream();
	}
	#endregion
	#region Instance
	/// <summary>
	/// Returns whatever sFactory holds at the moment of the call, with no creation or null check
	/// here, so callers get null if nothing has set it.
	/// </summary>
	public static SpcfFactory Instance
	{
		get
		{
			return sFactory;
		}
	}
	#endregion
}
}
