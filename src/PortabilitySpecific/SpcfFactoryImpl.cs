#pragma warning disable 1591

using System;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;

using Intuit.Jalrato.Foundations.Portability;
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
using Intuit.Jalrato.Foundations.PortabilitySpecific.Collections;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
  /// <summary>
  /// SpcfFactoryImpl is a specific implementation of SpcfFactory that returns
  ///	the specific implementation of each class
  /// </summary>
  public class SpcfFactoryImpl : SpcfFactory
  {

		/// <summary>
		/// The initialize.
		/// </summary>
		public static void Initialize()
		{
			// Only the first call creates a factory; later calls leave whatever sFactory already
			// holds, so calling Initialize repeatedly is harmless and never replaces an installed
			// factory.
			if (sFactory == null)
			{
				sFactory = new SpcfFactoryImpl();
			}

		}

    /// <summary>
    /// Initializes a new instance of the <see cref="SpcfFactoryImpl"/> class. 
		/// Prevents a default instance of the <see cref="SpcfFactoryImpl"/> class from being created.
    /// </summary>
    protected SpcfFactoryImpl()
    {
    }

    /////////////////////////////////////////////////////////////////////////
    // Util
    // ====

    /// <inheritdoc/>
    public override SpcfVersion CreateVersion(string ver)
    {
      return new SpcfVersionImpl(ver);
    }


		/// <inheritdoc/>
		public override SpcfArraysUtil CreateArraysUtil()
		{
			return new PortabilitySpecific.Collections.SpcfArraysUtilImpl();
		}

    /// <summary>
    /// Creates the instance of <code>SpcfCollections</code>.
    /// </summary>
    /// <returns></returns>
		public override SpcfCollectionsUtil CreateCollectionsUtil()
    {
			return new PortabilitySpecific.Collections.SpcfCollectionsUtilImpl();
    }

    /// <inheritdoc/>
    public override SpcfArrayList<T> CreateArrayList<T>()
		{
			// The version text is compared with ordinal, case-sensitive string.Equals, so only the
			// exact strings "2.0" and "3.0" select a list; "2", "3.00" or "3.0 " fall through to
			// the throw. The test runs on every call, so changing the running version later
			// changes which list type new calls return.
			if (SpcfSystem.RunningAsPlatformVersionString.Equals("2.0"))
			{
				// Version 2.0 uses the list class compiled into this assembly, with no reflection.
				return new PortabilitySpecific.Collections.SpcfArrayListImpl<T>();
			}
			else if (SpcfSystem.RunningAsPlatformVersionString.Equals("3.0"))
			{
				// With no arguments the params array is empty, so reflection picks the public
				// parameterless constructor of the 3.0 list.
				return CreateArrayList30Impl<T>();
			}
			else
			{
				// Any other version creates nothing and throws; the message includes the current
				// value so the setting can be corrected.
				throw new SpcfInvalidOperationException("Array List for the running platform version " + SpcfSystem.RunningAsPlatformVersionString + " is not supported. Set the running platform version to either 2.0 or 3.0.");
			}
    }

		/// <inheritdoc/>
		public override SpcfArrayList<T> CreateArrayList<T>(SpcfClass typeParam)
		{
			// Same version dispatch as the parameterless overload; the SpcfClass goes to either
			// implementation unchanged.
			if (SpcfSystem.RunningAsPlatformVersionString.Equals("2.0"))
			{
				return new PortabilitySpecific.Collections.SpcfArrayListImpl<T>(typeParam);
			}
			else if (SpcfSystem.RunningAsPlatformVersionString.Equals("3.0"))
			{
				// typeParam becomes the single element of the params array, so the 3.0 list must
				// have a public constructor accepting an SpcfClass.
				return CreateArrayList30Impl<T>(typeParam);
			}
			else
			{
				throw new SpcfInvalidOperationException("Array List for the running platform version " + SpcfSystem.RunningAsPlatformVersionString + " is not supported. Set the running platform version to either 2.0 or 3.0.");
			}
		}

    /// <summary>
    /// Guards the first lookup of the 3.0 list type; being static, it is shared by every factory
    /// instance.
    /// </summary>
    private static object sSpcfArrayList30ImplTypeLock = new object();
    /// <summary>
    /// Cached open generic definition of the 3.0 list, null until the first 3.0 list is requested.
    /// Volatile so a thread reading it outside the lock sees either null or the fully assigned
    /// Type.
    /// </summary>
    private static volatile Type sSpcfArrayList30ImplType = null;

    /// <summary>
    /// Uses double-checked locking: the outer test skips the lock once the cache is filled, and the
    /// inner test stops two threads that both saw null from loading twice. Assembly.Load throws if
    /// the assembly cannot be found; Assembly.GetType returns null for an unknown name, in which
    /// case the cache stays null and the next call tries the lookup again.
    /// </summary>
    private Type GetSpcfArrayList30ImplType()
		{
			// Double check locking pattern to make a singleton type lookup.
			if (sSpcfArrayList30ImplType == null)
			{
				lock (sSpcfArrayList30ImplTypeLock)
				{
					if (sSpcfArrayList30ImplType == null)
					{
						Assembly a = Assembly.Load("Intuit.Jalrato.Foundations.PortabilitySpecific30");
						// The `1 suffix is the CLR name form for a generic type definition with
						// one type parameter, so the result is open and must be closed with
						// MakeGenericType before an instance can be made.
						sSpcfArrayList30ImplType = a.GetType("Intuit.Jalrato.Foundations.PortabilitySpecific.Collections.SpcfArrayList30Impl`1");
					}
				}
			}

			return sSpcfArrayList30ImplType;
    }

    /// <summary>
    /// Shared reflective constructor for all four 3.0 list overloads; p holds the constructor
    /// arguments in the order the constructor expects them.
    /// </summary>
    private SpcfArrayList<T> CreateArrayList30Impl<T>(params object[] p)
    {
      Type genericDefinition = this.GetSpcfArrayList30ImplType();
      // Closes the definition over T; for T = string this yields SpcfArrayList30Impl<string>.
      Type type = genericDefinition.MakeGenericType(typeof(T));
      System.Reflection.BindingFlags bindingFlags =
          System.Reflection.BindingFlags.Public
        | System.Reflection.BindingFlags.Instance;

      // Activator chooses the public instance constructor whose parameters match the runtime types
      // in p, using the default binder and culture. For CreateArrayList<string>(16), p is { 16 }
      // and the int constructor runs; for (16, typeParam) p is { 16, typeParam }. If no
      // constructor matches, Activator throws, and if the created object is not an
      // SpcfArrayList<T> the cast throws InvalidCastException.
      return (SpcfArrayList<T>)System.Activator.CreateInstance(type, bindingFlags, null, p, null);
    }

		/// <inheritdoc/>
		public override SpcfArrayList<T> CreateArrayList<T>(int initialCapacity)
		{
			// Same dispatch; initialCapacity is passed on as is, so any range check belongs to the
			// list implementations.
			if (SpcfSystem.RunningAsPlatformVersionString.Equals("2.0"))
			{
				return new PortabilitySpecific.Collections.SpcfArrayListImpl<T>(initialCapacity);
			}
			else if (SpcfSystem.RunningAsPlatformVersionString.Equals("3.0"))
			{
				// initialCapacity is boxed into the params array, selecting the 3.0 constructor
				// that takes an int.
				return CreateArrayList30Impl<T>(initialCapacity);
			}
			else
			{
				throw new SpcfInvalidOperationException("Array List for the running platform version " + SpcfSystem.RunningAsPlatformVersionString + " is not supported. Set the running platform version to either 2.0 or 3.0.");
			}
		}

		/// <inheritdoc/>
		public override SpcfArrayList<T> CreateArrayList<T>(int initialCapacity, SpcfClass typeParam)
		{
			// Same dispatch; both branches keep the argument order, with capacity first.
			if (SpcfSystem.RunningAsPlatformVersionString.Equals("2.0"))
			{
				return new PortabilitySpecific.Collections.SpcfArrayListImpl<T>(initialCapacity, typeParam);
			}
			else if (SpcfSystem.RunningAsPlatformVersionString.Equals("3.0"))
			{
				// p becomes { initialCapacity, typeParam }, so the 3.0 constructor must take an
				// int followed by an SpcfClass.
				return CreateArrayList30Impl<T>(initialCapacity, typeParam);
			}
			else
			{
				throw new SpcfInvalidOperationException("Array List for the running platform version " + SpcfSystem.RunningAsPlatformVersionString + " is not supported. Set the running platform version to either 2.0 or 3.0.");
			}
		}


		/// <inheritdoc/>
		public override SpcfTreeSet<T> CreateTreeSet<T>()
		{
			// The tree sets, hash sets, queues, empty collections, maps and stacks below have no
			// version branch; every running version gets the same in-assembly implementation.
			return new PortabilitySpecific.Collections.SpcfTreeSetImpl<T>();
		}

    /// <inheritdoc/>
    public override SpcfTreeSet<T> CreateTreeSet<T>(ISpcfComparator<T> c)
    {
			// The comparator is forwarded without a null check here.
			return new PortabilitySpecific.Collections.SpcfTreeSetImpl<T>(c);
    }

		/// <inheritdoc/>
		public override SpcfTreeSet<T> CreateTreeSet<T>(SpcfClass typeParam)
    {
			return new PortabilitySpecific.Collections.SpcfTreeSetImpl<T>(typeParam);
    }

    /// <inheritdoc/>
    public override SpcfHashSet<T> CreateHashSet<T>()
    {
			return new PortabilitySpecific.Collections.SpcfHashSetImpl<T>();
    }

		/// <inheritdoc/>
		public override SpcfHashSet<T> CreateHashSet<T>(SpcfClass typeParam)
    {
			return new PortabilitySpecific.Collections.SpcfHashSetImpl<T>(typeParam);
    }

    /// <inheritdoc/>
    public override SpcfQueue<T> CreateQueue<T>()
    {
			return new PortabilitySpecific.Collections.SpcfQueueImpl<T>();
    }

		/// <inheritdoc/>
		public override SpcfQueue<T> CreateQueue<T>(SpcfClass typeParam)
    {
			return new PortabilitySpecific.Collections.SpcfQueueImpl<T>(typeParam);
    }

		/// <inheritdoc/>
		public override SpcfSet<T> CreateEmptySet<T>()
		{
			// A new empty-set object is built on each call; no shared empty instance is kept by
			// the factory.
			return new PortabilitySpecific.Collections.SpcfEmptySetImpl<T>();
		}

		/// <inheritdoc/>
		public override SpcfSet<T> CreateEmptySet<T>(SpcfClass typeParam)
		{
			return new PortabilitySpecific.Collections.SpcfEmptySetImpl<T>(typeParam);
		}

    /// <inheritdoc/>
    public override SpcfList<T> CreateEmptyList<T>()
    {
			// As with the empty set, each call returns a fresh empty-list object.
			return new PortabilitySpecific.Collections.SpcfEmptyListImpl<T>();
    }

		/// <inheritdoc/>
		public override SpcfList<T> CreateEmptyList<T>(SpcfClass typeParam)
		{
			return new PortabilitySpecific.Collections.SpcfEmptyListImpl<T>(typeParam);
		}

    /// <inheritdoc/>
    public override SpcfMap<K, V> CreateEmptyMap<K, V>()
    {
			// Each call returns a fresh empty-map object.
			return new PortabilitySpecific.Collections.SpcfEmptyMapImpl<K, V>();
    }

		/// <inheritdoc/>
		public override SpcfMap<K, V> CreateEmptyMap<K, V>(SpcfClass param1, SpcfClass param2)
		{
			// param1 and param2 are forwarded in the same order as the type arguments K and V.
			return new PortabilitySpecific.Collections.SpcfEmptyMapImpl<K, V>(param1, param2);
		}

		/// <inheritdoc/>
		public override SpcfHashSet<T> CreateHashSet<T>(int initialCapacity)
		{
			return new PortabilitySpecific.Collections.SpcfHashSetImpl<T>(initialCapacity);
		}

		/// <inheritdoc/>
		public override SpcfHashSet<T> CreateHashSet<T>(int initialCapacity, SpcfClass typeParam)
		{
			return new PortabilitySpecific.Collections.SpcfHashSetImpl<T>(initialCapacity, typeParam);
		}

    /// <inheritdoc/>
    public override SpcfHashSet<T> CreateHashSet<T>(SpcfCollection<T> c)
    {
			// The source collection c is passed on without any check by the factory.
			return new PortabilitySpecific.Collections.SpcfHashSetImpl<T>(c);
    }

    /// <inheritdoc/>
    public override SpcfHashMap<K, V> CreateHashMap<K, V>()
    {
			return new PortabilitySpecific.Collections.SpcfHashMapImpl<K, V>();
    }

		/// <inheritdoc/>
		public override SpcfHashMap<K, V> CreateHashMap<K, V>(SpcfClass param1, SpcfClass param2)
		{
			// param1 and param2 keep the K, V order here and in the other map overloads below.
			return new PortabilitySpecific.Collections.SpcfHashMapImpl<K, V>(param1, param2);
		}

    /// <inheritdoc/>
    public override SpcfHashMap<K, V> CreateHashMap<K, V>(int initialCapacity)
    {
			return new PortabilitySpecific.Collections.SpcfHashMapImpl<K, V>(initialCapacity);
    }

		/// <inheritdoc/>
		public override SpcfHashMap<K, V> CreateHashMap<K, V>(int initialCapacity, SpcfClass param1, SpcfClass param2)
		{
			return new PortabilitySpecific.Collections.SpcfHashMapImpl<K, V>(initialCapacity, param1, param2);
		}

    /// <inheritdoc/>
    public override SpcfLinkedHashMap<K, V> CreateLinkedHashMap<K, V>()
    {
			return new PortabilitySpecific.Collections.SpcfLinkedHashMapImpl<K, V>();
    }

		/// <inheritdoc/>
		public override SpcfLinkedHashMap<K, V> CreateLinkedHashMap<K, V>(SpcfClass param1, SpcfClass param2)
		{
			return new PortabilitySpecific.Collections.SpcfLinkedHashMapImpl<K, V>(param1, param2);
		}

    /// <inheritdoc/>
    public override SpcfLinkedHashMap<K, V> CreateLinkedHashMap<K, V>(int initialCapacity)
    {
			return new PortabilitySpecific.Collections.SpcfLinkedHashMapImpl<K, V>(initialCapacity);
    }

		/// <inheritdoc/>
		public override SpcfLinkedHashMap<K, V> CreateLinkedHashMap<K, V>(int initialCapacity, SpcfClass param1, SpcfClass param2)
		{
			// Capacity comes first, then the two type descriptors, matching the other capacity
			// overloads.
			return new PortabilitySpecific.Collections.SpcfLinkedHashMapImpl<K, V>(initialCapacity, param1, param2);
		}

    /// <inheritdoc/>
    public override SpcfTreeMap<K, V> CreateTreeMap<K, V>()
    {
			return new PortabilitySpecific.Collections.SpcfTreeMapImpl<K, V>();
    }

		/// <inheritdoc/>
		public override SpcfTreeMap<K, V> CreateTreeMap<K, V>(SpcfClass param1, SpcfClass param2)
		{
			return new PortabilitySpecific.Collections.SpcfTreeMapImpl<K, V>(param1, param2);
		}

    /// <inheritdoc/>
    public override SpcfTreeMap<K, V> CreateTreeMap<K, V>(ISpcfComparator<K> c)
    {
			// The comparator is typed ISpcfComparator<K>, so it can only compare keys, never
			// values.
			return new PortabilitySpecific.Collections.SpcfTreeMapImpl<K, V>(c);
    }

    /// <inheritdoc/>
    public override SpcfStack<T> CreateStack<T>()
    {
			return new PortabilitySpecific.Collections.SpcfStackImpl<T>();
    }

		/// <inheritdoc/>
		public override SpcfStack<T> CreateStack<T>(SpcfClass typeParam)
    {
			return new PortabilitySpecific.Collections.SpcfStackImpl<T>(typeParam);
    }

    /// <inheritdoc/>
    public override SpcfStack<T> CreateStack<T>(int initialCapacity)
    {
			return new PortabilitySpecific.Collections.SpcfStackImpl<T>(initialCapacity);
    }

		public override SpcfStack<T> CreateStack<T>(int initialCapacity, SpcfClass typeParam)
    {
			// Capacity and type descriptor are passed on in that order, like the other stack
			// overloads.
			return new PortabilitySpecific.Collections.SpcfStackImpl<T>(initialCapacity, typeParam);
    }
    
    /// <inheritdoc/>
    public override SpcfSystem CreateSystem()
    {
      // Each call creates a new SpcfSystemImpl rather than returning a shared instance.
      return new SpcfSystemImpl();
    }

    /// <inheritdoc/>
    public override SpcfCalendar CreateCalendar()
    {
			return new PortabilitySpecific.Util.SpcfCalendarImpl();
    }

    /// <inheritdoc/>
    public override SpcfCalendar CreateCalendar(SpcfTimeZone zone)
    {
			return new PortabilitySpecific.Util.SpcfCalendarImpl(zone);
    }

    /// <inheritdoc/>
    public override SpcfCalendar CreateCalendar(int year, int month, int day, int hour, int minute, int second, int millisecond)
    {
			// The seven date and time fields reach SpcfCalendarImpl in the same order, year
			// through millisecond, with no range checks at this level.
			return new PortabilitySpecific.Util.SpcfCalendarImpl(year, month, day, hour, minute, second, millisecond);
    }

    /// <inheritdoc/>
    public override SpcfCalendar CreateCalendar(int year, int month, int day, int hour, int minute, int second, int millisecond, SpcfTimeZone zone)
    {
			// Same as the seven-field overload, with the time zone appended as the last argument.
			return new PortabilitySpecific.Util.SpcfCalendarImpl(year, month, day, hour, minute, second, millisecond, zone);
    }

    /// <inheritdoc/>
    public override SpcfCalendar CreateCalendar(int year, int month, int day)
    {
			return new PortabilitySpecific.Util.SpcfCalendarImpl(year, month, day);
    }

    /// <inheritdoc/>
    public override SpcfCalendar CreateCalendar(int year, int month, int day, SpcfTimeZone zone)
    {
			return new PortabilitySpecific.Util.SpcfCalendarImpl(year, month, day, zone);
    }

    /// <inheritdoc/>
    public override SpcfCalendar CreateCalendar(long milliseconds)
    {
			// milliseconds is forwarded as a long; what it is counted from is decided by
			// SpcfCalendarImpl.
			return new PortabilitySpecific.Util.SpcfCalendarImpl(milliseconds);
    }

    /// <inheritdoc/>
    public override SpcfCalendar CreateCalendar(long milliseconds, SpcfTimeZone zone)
    {
			return new PortabilitySpecific.Util.SpcfCalendarImpl(milliseconds, zone);
    }

    /// <inheritdoc/>
    public override SpcfMath CreateMath()
    {
			return new PortabilitySpecific.Util.SpcfMathImpl();
    }

    /// <inheritdoc/>
    public override SpcfStringUtil CreateStringUtil()
    {
      return new SpcfStringUtilImpl();
    }

    /// <inheritdoc/>
    public override SpcfStringBuilder CreateStringBuilder()
    {
      return new SpcfStringBuilderImpl();
    }

    /// <inheritdoc/>
    public override SpcfStringBuilder CreateStringBuilder(string str)
    {
      return new SpcfStringBuilderImpl(str);
    }

    /// <inheritdoc/>
    public override SpcfStringBuilder CreateStringBuilder(SpcfStringBuilder str)
    {
      return new SpcfStringBuilderImpl(str);
    }
    
    /// <inheritdoc/>
    public override SpcfStringBuilder CreateStringBuilder(char[] buffer)
    {
      return new SpcfStringBuilderImpl(buffer);
    }
    
    /// <inheritdoc/>
    public override SpcfStringBuilder CreateStringBuilder(int capacity)
    {
      return new SpcfStringBuilderImpl(capacity);
    }
    
    /// <inheritdoc/>
    public override SpcfStringBuilder CreateStringBuilder(byte[] buffer, int offset, int length)
    {
			// The null is held in a typed local so the call binds to the overload whose last
			// parameter is an SpcfEncoding; the four-argument overload then forwards that null
			// unchanged.
			SpcfEncoding encoding = null;
      return CreateStringBuilder(buffer, offset, length, encoding);
    }
    
    /// <inheritdoc/>
    public override SpcfStringBuilder CreateStringBuilder(byte[] buffer, int offset, int length, SpcfEncoding encoding)
    {
      // offset and length are not checked against buffer.Length here; all four arguments go to the
      // builder as given.
      return new SpcfStringBuilderImpl(buffer, offset, length, encoding);
    }

    /////////////////////////////////////////////////////////////////////////
    // Text support methods
    // ====================

    /// <inheritdoc/>
    public override SpcfDateFormat CreateDateFormat()
    {
			return new PortabilitySpecific.Text.SpcfDateFormatImpl();
    }

    /// <inheritdoc/>
    public override SpcfDateFormat CreateDateFormat(SpcfLocaleInfo localeInfo)
    {
			return new PortabilitySpecific.Text.SpcfDateFormatImpl(localeInfo);
    }

    /// <inheritdoc/>
    public override SpcfNumberFormat CreateNumberFormat()
    {
			return new PortabilitySpecific.Text.SpcfNumberFormatImpl();
    }

    /// <inheritdoc/>
    public override SpcfNumberFormat CreateNumberFormat(SpcfLocaleInfo localeInfo)
    {
			return new PortabilitySpecific.Text.SpcfNumberFormatImpl(localeInfo);
    }
    
    /// <inheritdoc/>
    public override SpcfDecimal CreateDecimal(string decimalString)
    {
      return new PortabilitySpecific.Util.SpcfDecimalImpl(decimalString);
    }
    
    /// <inheritdoc/>
    public override SpcfDecimal CreateDecimal(int sign, long integerPart, int fractionalPart, int scale)
    {
			// sign, integerPart, fractionalPart and scale are forwarded in that order with no
			// validation here.
			return new PortabilitySpecific.Util.SpcfDecimalImpl(sign, integerPart, fractionalPart, scale);
    }
    
    /// <inheritdoc/>
    public override SpcfDecimal CreateDecimal(byte[] bytes)
    {
      return new PortabilitySpecific.Util.SpcfDecimalImpl(bytes);
    }
    
    /// <inheritdoc/>
    public override SpcfDecimal CreateDecimal(double decimalVar)
    {
			return new PortabilitySpecific.Util.SpcfDecimalImpl(decimalVar);
    }

    /// <inheritdoc/>
    public override SpcfDecimal CreateDecimal(long decimalVar)
    {
      return new PortabilitySpecific.Util.SpcfDecimalImpl(decimalVar);
    }

    /// <inheritdoc/>
    public override SpcfClass CreateClass()
    {
      return new PortabilitySpecific.Reflect.SpcfClassImpl();
    }

		/// <inheritdoc/>
		public override SpcfPortabilityResolver CreatePortabilityResolver()
		{
			return new PortabilitySpecific.Reflect.SpcfPortabilityResolverImpl();
		}

		/// <inheritdoc/>
		public override SpcfClass CreateClass(System.Type c)
		{
			// The wrapper is built first and only extended for arrays; a null c still yields a
			// wrapper, built from null, with no element type.
			SpcfClass rtnClass = new PortabilitySpecific.Reflect.SpcfClassImpl(c);
			// The null test comes first so IsArray is never read through a null reference.
			if (c != null && c.IsArray)
			{
				// Add in more type information for elements in the array.
				System.Type et = c.GetElementType();
				// For typeof(int[]) the element type is typeof(int), so ElementType describes int;
				// for int[][] it is int[], and any deeper detail depends on
				// SpcfClass.CreateInstance.
				SpcfClass elementType = SpcfClass.CreateInstance(et);
				rtnClass.ElementType = elementType;
			}
			return rtnClass;
		}

		/// <inheritdoc/>
		public override SpcfClass CreateClassFromInstance(object classInstance)
		{
			// Checks the instance before GetType is called on it, so a null argument is rejected
			// by the validator instead of failing on the member access.
			SpcfParamValidator.CheckIsNotNull(classInstance, "class instance");
			PortabilitySpecific.Reflect.SpcfClassImpl spcfRtnClass = new PortabilitySpecific.Reflect.SpcfClassImpl();
			// Uses the runtime type, so a string held in an object variable gives typeof(string).
			// Unlike CreateClass(Type), this path does not set ElementType for array instances.
			spcfRtnClass.EncapsulatedClassType = classInstance.GetType();
			return spcfRtnClass;
		}

		/// <inheritdoc/>
		public override SpcfClass CreateClassFromInstance(object classInstance, SpcfClass[] typeParams)
		{
			// typeParams is not read; the result is the same as the single-argument overload.
			return CreateClassFromInstance(classInstance);
		}

		/// <inheritdoc/>
		public override SpcfClass CreateClass(System.Type c, SpcfClass[] typeParams)
		{
			// typeParams is not read; the result is the same as CreateClass(c), including its
			// array element handling.
			return CreateClass(c);
		}




		/// <inheritdoc/>
		public override SpcfPattern CreateRegexPattern(String regex)
		{
			return new PortabilitySpecific.Text.RegularExpressions.SpcfPatternImpl(regex);
		}

		/// <inheritdoc/>
		public override SpcfPattern CreateRegexPattern(string regex, int options)
		{
			// options is an int forwarded unchanged; its meaning is defined by SpcfPatternImpl.
			return new PortabilitySpecific.Text.RegularExpressions.SpcfPatternImpl(regex, options);
		}

		/// <inheritdoc/>
		public override SpcfZipReader CreateZipReader(SpcfStream zipIn)
		{
			// The stream is handed to the reader as is; the factory does not open or position it.
			return new PortabilitySpecific.Io.Zip.SpcfZipReaderImpl(zipIn);
		}

		/// <inheritdoc/>
		public override SpcfZipWriter CreateZipWriter(SpcfStream zipOut)
		{
			// The output stream is handed to the writer as is.
			return new PortabilitySpecific.Io.Zip.SpcfZipWriterImpl(zipOut);
		}

    /// <inheritdoc/>
		public override SpcfZipFile CreateZipFile(SpcfFile file)
    {
      return new PortabilitySpecific.Io.Zip.SpcfZipFileImpl(file);
    }

    /// <inheritdoc/>
    public override SpcfZipFile CreateZipFile(String name)
    {
			return new PortabilitySpecific.Io.Zip.SpcfZipFileImpl(name);
    }

    /// <inheritdoc/>
		public override SpcfZipFile CreateZipFile(SpcfFile file, int mode)
    {
			// mode is forwarded unchanged alongside the file.
			return new PortabilitySpecific.Io.Zip.SpcfZipFileImpl(file, mode);
    }

    /// <inheritdoc/>
    public override SpcfZipEntry CreateZipEntry(String zipEntryName)
    {
			return new PortabilitySpecific.Io.Zip.SpcfZipEntryImpl(zipEntryName);
    }

    /// <inheritdoc/>
    public override SpcfCRC32 CreateCRC32()
    {
			// A new checksum object per call, so separate callers never share running state.
			return new PortabilitySpecific.Io.Zip.SpcfCRC32Impl();
    }

    /// <inheritdoc/>
    public override SpcfUrl CreateUrl(String spec)
    {
			return new PortabilitySpecific.Net.SpcfUrlImpl(spec);
    }

		/// <inheritdoc/>
		public override SpcfUrlDecoder CreateUrlDecoder()
		{
			return new PortabilitySpecific.Net.SpcfUrlDecoderImpl();
		}

		/// <inheritdoc/>
		public override SpcfUrlEncoder CreateUrlEncoder()
		{
			return new PortabilitySpecific.Net.SpcfUrlEncoderImpl();
		}

    /// <inheritdoc/>
    public override SpcfUrl CreateUrl(String protocol, String host, String file)
    {
			// The three-part URL overload has no port; the four-part overload below adds it
			// between host and file.
			return new PortabilitySpecific.Net.SpcfUrlImpl(protocol, host, file);
    }

    /// <inheritdoc/>
    public override SpcfUrl CreateUrl(String protocol, String host, int port, String file)
    {
			return new PortabilitySpecific.Net.SpcfUrlImpl(protocol, host, port, file);
		}

    /// <inheritdoc/>
    public override SpcfFile CreateFile(String path)
    {
			return new Intuit.Jalrato.Foundations.PortabilitySpecific.Io.SpcfFileImpl(path);
    }

    /// <inheritdoc/>
    public override SpcfDirectory CreateDirectory(String path)
    {
			return new PortabilitySpecific.Io.SpcfDirectoryImpl(path);
    }

    /// <inheritdoc/>
    override public SpcfReader CreateReader(SpcfStream binaryStream, SpcfEncoding encoding)
    {
			return new PortabilitySpecific.Io.SpcfReaderImpl(binaryStream, encoding);
    }

		/// <inheritdoc/>
		override public SpcfWriter CreateWriter(SpcfStream binaryStream, SpcfEncoding encoding)
		{
			return new PortabilitySpecific.Io.SpcfWriterImpl(binaryStream, encoding);
		}

		/// <inheritdoc/>
		override public SpcfBitConverter CreateBitConverter(SpcfByteOrderEnum byteOrder)
		{
			// BitConverter.IsLittleEndian describes the host, and this test precedes the
			// byte-order choice, so on a big-endian host even a request for a big-endian converter
			// throws.
			if (!BitConverter.IsLittleEndian)
			{
				throw new SpcfUnsupportedEncodingException(".Net code expects platform to be little endian, but platform is big endian.");
			}

			// Only LittleEndian selects the little-endian converter; BigEndian, and any other
			// value of the enum, selects the big-endian one.
			if (byteOrder == SpcfByteOrderEnum.LittleEndian)
			{
				return new PortabilitySpecific.Io.SpcfLittleEndianBitConverter();
			}
			else
			{
				return new Intuit.Jalrato.Foundations.PortabilitySpecific.Io.SpcfBigEndianBitConverter();
			}
		}

		/// <inheritdoc/>
		override public SpcfThread CreateThread(ISpcfRunnable runnableObject)
		{
			// The runnable is passed to the thread wrapper unchanged.
			return new PortabilitySpecific.Threading.SpcfThreadImpl(runnableObject);
		}

		/// <inheritdoc/>
		override public SpcfThread CreateThread()
		{
      return new PortabilitySpecific.Threading.SpcfThreadImpl();
		}

		/// <inheritdoc/>
		override public SpcfResourceManager CreateResourceManager(String baseName, String assemblyName)
		{
			return new PortabilitySpecific.Resources.SpcfResourceManagerImpl(baseName, assemblyName);
		}

		/// <inheritdoc/>
		override public SpcfResourceManager CreateResourceManager(String baseName, SpcfLocaleInfo locale, String assemblyName)
		{
			// The locale sits between baseName and assemblyName in both this call and the
			// constructor.
			return new PortabilitySpecific.Resources.SpcfResourceManagerImpl(baseName, locale, assemblyName);
		}

		/// <inheritdoc/>
		override public SpcfPasswordDerivedKey CreatePasswordDerivedKey()
		{
			return new PortabilitySpecific.Security.SpcfPasswordDerivedKeyImpl();
		}

		/// <inheritdoc/>
		override public SpcfUniqueId CreateUniqueId()
		{
			return new SpcfUniqueIdImpl();
		}

		/// <inheritdoc/>
		override public SpcfUniqueId CreateUniqueId(Boolean initializeToRandomValue)
		{
			// The flag is forwarded unchanged to SpcfUniqueIdImpl.
			return new SpcfUniqueIdImpl(initializeToRandomValue);
		}

		/// <inheritdoc/>
		override public SpcfUniqueId CreateUniqueId(String s)
		{
			return new SpcfUniqueIdImpl(s);
		}

		/// <inheritdoc/>
		override public SpcfPrincipal CreatePrincipal(String id, SpcfRealm realm, String name, SpcfList<SpcfRole> roles, SpcfList<SpcfRealm> realms)
		{
			// All five arguments, including both lists, are forwarded without checks in their
			// declared order.
			return new PortabilitySpecific.Security.SpcfPrincipalImpl(id, realm, name, roles, realms);
		}

		/// <inheritdoc/>
		override public SpcfCurrentPrincipalStrategy CreateCurrentPrincipalStrategy()
		{
			return new PortabilitySpecific.Security.SpcfCurrentPrincipalStrategyImpl();
		}

		/// <inheritdoc/>
		override public SpcfRole CreateRole(String name)
		{
			return new PortabilitySpecific.Security.SpcfRoleImpl(name);
		}

		/// <inheritdoc/>
		override public SpcfRole CreateRole(String name, String roleType)
		{
			return new PortabilitySpecific.Security.SpcfRoleImpl(name, roleType);
		}

		/// <inheritdoc/>
		override public SpcfRealm CreateRealm(String realmId)
		{
			// SpcfRealm, SpcfItemizableDecimal and SpcfItem are types from the Portability
			// namespace and are constructed directly, with no platform-specific subclass.
			return new SpcfRealm(realmId);
		}

		/// <inheritdoc/>
		override public SpcfItemizableDecimal CreateItemizableDecimal(SpcfDecimal dec)
		{
			return new SpcfItemizableDecimal(dec);
		}

		/// <inheritdoc/>
		override public SpcfItem CreateItem(String description, SpcfDecimal amount)
		{
			return new SpcfItem(description, amount);
		}
    
		/// <inheritdoc/>
		override public SpcfTimeZone CreateLocalTimeZone()
		{
			// Always builds the local zone; no zone id is taken.
			return new PortabilitySpecific.Util.SpcfTimeZoneImpl();
		}

		/// <inheritdoc/>
		override public SpcfCipher CreateCipher()
		{
			return new PortabilitySpecific.Crypto.SpcfCipherImpl();
		}

		/// <inheritdoc/>
		override public SpcfCipher CreateCipher(SpcfCryptoAlgorithmEnum algo)
		{
			return new PortabilitySpecific.Crypto.SpcfCipherImpl(algo);
		}

		/// <inheritdoc/>
		override public SpcfCipher CreateCipher(SpcfCryptoAlgorithmEnum algo, SpcfCipherModeEnum mode, SpcfPaddingModeEnum padding)
		{
			// Algorithm, mode and padding are forwarded in that order.
			return new PortabilitySpecific.Crypto.SpcfCipherImpl(algo, mode, padding);
		}

		/// <inheritdoc/>
		override public SpcfMessageDigest CreateMessageDigest(SpcfHashAlgorithmEnum algo)
		{
			return new PortabilitySpecific.Crypto.SpcfMessageDigestImpl(algo);
		}

		/// <inheritdoc/>
		override public SpcfCryptoInputStream CreateCryptoInputStream(SpcfStream stream, SpcfCipher cipher, Boolean encrypt)
		{
			// stream, cipher and the encrypt flag reach the input stream unchanged; the output
			// stream below takes the same three arguments.
			return new PortabilitySpecific.Crypto.SpcfCryptoInputStreamImpl(stream, cipher, encrypt);
		}

		/// <inheritdoc/>
		override public SpcfCryptoOutputStream CreateCryptoOutputStream(SpcfStream stream, SpcfCipher cipher, Boolean encrypt)
		{
			return new PortabilitySpecific.Crypto.SpcfCryptoOutputStreamImpl(stream, cipher, encrypt);
		}
  }
}
