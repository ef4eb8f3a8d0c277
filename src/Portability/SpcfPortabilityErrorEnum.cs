using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// This class is the enum mapping for all the portability package errors. The
	/// error id structure will a 4 digit structure that maps to the following pattern:
	/// EPPF
	/// 1. The First digit will always be 1
	/// 2. The next two digits are the area code that can be found in the JalratoErrors.gly.
	/// 3. The final digit is the sequence number.
	/// </summary>

	public class SpcfPortabilityErrorEnum : SpcfIdentifierEnum 
	{
		/// <summary>
		/// The constructor is private, so the only instances are the static fields below, and each
		/// code is created once.
		/// </summary>
		private SpcfPortabilityErrorEnum (int id) : base(id) {}


		/// <summary>
		/// Error that indicates a method was passed a null parameter.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum ArgumentNull	= new SpcfPortabilityErrorEnum(1001);

		/// <summary>
		/// Error that indicates a method was passed an argument that is out of the 
		/// encoding boundary.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum ArgumentOutOfRange			= new SpcfPortabilityErrorEnum(1002);

		/// <summary>
		/// Error that indicates a failure to cast a class to another one at runtime.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum ClassCast							= new SpcfPortabilityErrorEnum(1003);

		/// <summary>
		/// Error that indicates that an argument that has an illegal value was passed 
		/// in to a method.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum IllegalArgument		= new SpcfPortabilityErrorEnum(1004);

		/// <summary>
		/// Error that indicates an index argument was invalid.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum IndexOutOfBounds			= new SpcfPortabilityErrorEnum(1005);

		/// <summary>
		/// Error that indicates the factory instance is in a bad state.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum InvalidFactoryState	= new SpcfPortabilityErrorEnum(1006);

		/// <summary>
		/// Error that indicates a bad dereference of a null pointer.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum NullPointer					= new SpcfPortabilityErrorEnum(1007);

		/// <summary>
		/// Error that indicates the operation failed due to an attempt to format a data
		/// value in a form which is inappropriate in a particular context.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum NumberFormat					= new SpcfPortabilityErrorEnum(1008);

		/// <summary>
		/// Error that indicates a security violation
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum Security							= new SpcfPortabilityErrorEnum(1009);

		/// <summary>
		/// Error that indicates a failure in supporting an operation.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum UnsupportedOperation			= new SpcfPortabilityErrorEnum(1010);

		/// <summary>
		/// Error that indicates a format error.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum Format						= new SpcfPortabilityErrorEnum(1011);		

		/// <summary>
		/// Error that indicates that a requested element does not exist.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum NoSuchElement					= new SpcfPortabilityErrorEnum(1012);

		/// <summary>
		/// Error that indicates a wrapper for the exception a method invoke threw
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum ClassMethodInvoke				= new SpcfPortabilityErrorEnum(1013);
        /// <summary>
        /// Error that indicates some method of the enumerator encountered a modification of the hash table that was there before
        /// it started iterating 
        /// </summary>
		public static readonly new SpcfPortabilityErrorEnum ConcurrentModification = new SpcfPortabilityErrorEnum(1014);

		
/// <summary>
		/// Error that indicates a Bad character encoding
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum UnsupportedEncoding = new SpcfPortabilityErrorEnum(1015);

		/// <summary>
		/// Error that indicates a file is not found
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum FileNotFound = new SpcfPortabilityErrorEnum(1016);

		/// <summary>
		/// Error that indicates a file already exists
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum FileAlreadyExists = new SpcfPortabilityErrorEnum(1017);

		/// <summary>
		/// Error that indicates a directory is not found
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum DirNotFound = new SpcfPortabilityErrorEnum(1018);

		/// <summary>
		/// Error that indicates a directory already exists
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum DirAlreadyExists = new SpcfPortabilityErrorEnum(1019);

		/// <summary>
		/// Error that indicates an io exception
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum Io = new SpcfPortabilityErrorEnum(1020);

		/// <summary>
		/// Error that indicates an illegal state has been achieved
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum IllegalState = new SpcfPortabilityErrorEnum(1021);

		/// <summary>
		/// Error that indicates failure to create an instance
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum ClassCreateInstance = new SpcfPortabilityErrorEnum(1022);

		/// <summary>
		/// Error that indicates class not found
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum ClassNotFound = new SpcfPortabilityErrorEnum(1023);
		/// <summary>
		/// Error that indicates that the operation is invalid.
		/// </summary>
        public static readonly new SpcfPortabilityErrorEnum InvalidOperation = new SpcfPortabilityErrorEnum(1024);

		/// <summary>
		/// This is code 1025 in the portability range beginning at 1001; its name marks an invalid
		/// regular expression.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum InvalidRegex = new SpcfPortabilityErrorEnum(1025);

		/// <summary>
		/// Error that indicates that a exception occured during zip/un-zip
		/// </summary>
        public static readonly new SpcfPortabilityErrorEnum Zip = new SpcfPortabilityErrorEnum(1026);

	    /// <summary>
	    /// Error that indicates a malformed URL
	    /// </summary>
	    public static readonly new SpcfPortabilityErrorEnum MalformedUrl = new SpcfPortabilityErrorEnum(1027);

		/// <summary>
		/// Codes from 1001 to 1046 form one range with no gaps; a new general code continues from
		/// 1047.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum NotImplemented = new SpcfPortabilityErrorEnum(1028);

		/// <summary>
		/// Code 1029, for a thread state error.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum ThreadStateError = new SpcfPortabilityErrorEnum(1029);

		/// <summary>
		/// Code 1030, for an interrupted thread.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum ThreadInterruptedError = new SpcfPortabilityErrorEnum(1030);

		/// <summary>
		/// Code 1031.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum Eof	= new SpcfPortabilityErrorEnum(1031);
		/// <summary>
		/// Code 1032.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum FileLock = new SpcfPortabilityErrorEnum(1032);

		/// <summary>
		/// Error that indicates an exception occured while configuring the logging system.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum	SpcfSecurityLoggingConfigurationException = new SpcfPortabilityErrorEnum(1033);

		/// <summary>
		/// Error that indicates a non exsistant or accessible method.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum NoSuchMethod = new SpcfPortabilityErrorEnum(1034);

		/// <summary>
		/// Code 1035.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum IllegalAccess = new SpcfPortabilityErrorEnum(1035);

		/// <summary>
		/// Code 1036.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum InvocationTarget = new SpcfPortabilityErrorEnum(1036);

		/// <summary>
		/// Code 1037.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum Instantiation = new SpcfPortabilityErrorEnum(1037);

		/// <summary>
		/// Code 1038.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum NoSuchField = new SpcfPortabilityErrorEnum(1038);

		/// <summary>
		/// Code 1039. The fields from 1040 onward are not readonly and do not use "new", so they
		/// can be reassigned at run time.
		/// </summary>
		public static readonly new SpcfPortabilityErrorEnum MissingResource = new SpcfPortabilityErrorEnum(1039);

		/// <summary>
		/// Indicates that there was a general crypot expection
		/// </summary>
		public static SpcfPortabilityErrorEnum CryptoError = new SpcfPortabilityErrorEnum(1040);

		/// <summary>
		/// Indicates that the object was previously initialized
		/// </summary>
		public static SpcfPortabilityErrorEnum AlreadyInitialized = new SpcfPortabilityErrorEnum(1041);

		/// <summary>
		/// Indicates that the object has not been successfully initialized
		/// </summary>
		public static SpcfPortabilityErrorEnum NotInitialized = new SpcfPortabilityErrorEnum(1042);

		/// <summary>
		/// Indicates that an attempt to read an attribute
		/// value or object from a class returned no results
		/// </summary>
		public static SpcfPortabilityErrorEnum NoSuchAnnotation = new SpcfPortabilityErrorEnum(1043);

		/// <summary>
		/// Indicates that an error occured during the serializing/deserializing into XML
		/// </summary>
		public static SpcfPortabilityErrorEnum XmlBinder = new SpcfPortabilityErrorEnum(1044);
		/// <summary>
		/// Code 1045, for a type string that is not valid.
		/// </summary>
		public static SpcfPortabilityErrorEnum InvalidTypeString = new SpcfPortabilityErrorEnum(1045);
		/// <summary>
		/// Code 1046, the last code in the range that starts at 1001.
		/// </summary>
		public static SpcfPortabilityErrorEnum AssemblyNotFound = new SpcfPortabilityErrorEnum(1046);

		///<summary>
		/// Indicates the specified password is null or empty
		///</summary>
		// Error codes for Key Derivation 5000 - 5019
		public static SpcfPortabilityErrorEnum PASSWORD_INVALID = new SpcfPortabilityErrorEnum(5000);
		/// <summary>
		/// Indicates the specified salt is null or empty
		/// </summary>
		public static SpcfPortabilityErrorEnum SALT_INVALID = new SpcfPortabilityErrorEnum(5001);
		/// <summary>
		/// Indicates the specified iteration count was not in the range (0, 1000]
		/// </summary>
		public static SpcfPortabilityErrorEnum ITERATION_COUNT_INVALID = new SpcfPortabilityErrorEnum(5002);
		/// <summary>
		/// Indicates the specified derived key size was not greater than zero
		/// </summary>
		public static SpcfPortabilityErrorEnum KEY_SIZE_INVALID = new SpcfPortabilityErrorEnum(5003);
		/// <summary>
		/// Indicates that an internal error occured when deriving the key
		/// </summary>
		public static SpcfPortabilityErrorEnum DERIVED_KEY_ERROR = new SpcfPortabilityErrorEnum(5004);
		/// <summary>
		/// Code 5005 is in the key derivation range 5000 to 5019, separate from PASSWORD_INVALID at
		/// 5000.
		/// </summary>
		public static SpcfPortabilityErrorEnum PASSWORD_NULL = new SpcfPortabilityErrorEnum(5005);


		///<summary>Error that indicates the password contained a number of lower case characters that was not containe in the specified range</summary>
		// Error codes for SpcfPasswordQualityParser 5100 - 5119
		public static SpcfPortabilityErrorEnum MIN_LOWER_CASE_CHARS_ERROR = new SpcfPortabilityErrorEnum(5100);
		/// <summary>Error that indicates the password contained a number of upper case characters that was not containe in the specified range</summary>
		public static SpcfPortabilityErrorEnum MIN_UPPER_CASE_CHARS_ERROR = new SpcfPortabilityErrorEnum(5101);
		/// <summary>Error that indicates the password contained a number of letter characters that was not containe in the specified range</summary>
		public static SpcfPortabilityErrorEnum MIN_LETTER_CHARS_ERROR = new SpcfPortabilityErrorEnum(5102);
		/// <summary>Error that indicates the password contained a number of numeric characters that was not containe in the specified range</summary>
		public static SpcfPortabilityErrorEnum MIN_NUMERIC_CHARS_ERROR = new SpcfPortabilityErrorEnum(5103);
		/// <summary>Error that indicates the password contained a number of symbol characters that was not containe in the specified range</summary>
		public static SpcfPortabilityErrorEnum MIN_SYMBOL_CHARS_ERROR = new SpcfPortabilityErrorEnum(5104);
		/// <summary>Error that indicates the passwords length was not within the specified range</summary>
		public static SpcfPortabilityErrorEnum MIN_LENGTH_ERROR = new SpcfPortabilityErrorEnum(5105);
		/// <summary>Error that indicates the password contained a number of sequential characters that was not containe in the specified range</summary>
		public static SpcfPortabilityErrorEnum MAX_SEQUENCE_CHARS_ERROR = new SpcfPortabilityErrorEnum(5106);
		/// <summary>Error that indicates the password contained a number of repeated characters that was not containe in the specified range</summary>
		public static SpcfPortabilityErrorEnum MAX_REPEATED_CONSECUTIVE_CHARS_ERROR = new SpcfPortabilityErrorEnum(5107);
		/// <summary>Error that indicates the password has matched a regular expression within a black list</summary>
		public static SpcfPortabilityErrorEnum BLACKLIST_MATCH_ERROR = new SpcfPortabilityErrorEnum(5108);
		/// <summary>Error that indicates the length of the password was less than 6 characters</summary>
		public static SpcfPortabilityErrorEnum LENGTH_LESS_THAN_SIX_CHARS_ERROR = new SpcfPortabilityErrorEnum(5109);
		/// <summary>Error that indicates the passworrd quality spec which as null</summary>
		public static SpcfPortabilityErrorEnum PASSWORD_QUALITY_SPEC_NULL = new SpcfPortabilityErrorEnum(5110);
		/// <summary>
		/// Code 5111 is in the password quality range 5100 to 5119, after
		/// PASSWORD_QUALITY_SPEC_NULL at 5110.
		/// </summary>
		public static SpcfPortabilityErrorEnum SYMBOL_CHARS_ERROR = new SpcfPortabilityErrorEnum(5111);


		/// <summary>Error that indicates that the specified encryption or decryption could not complete due to
		/// an internal error in the installed crypto providers</summary>
		// Error codes for 5200 - 5300
		public static SpcfPortabilityErrorEnum CRYPTO_PROVIDER_ERROR = new SpcfPortabilityErrorEnum(5200);
		/// <summary>Error that indicates that the specified encryption or decryption could not complete due to
		/// an internal error in the specified crypto system</summary>
		public static SpcfPortabilityErrorEnum ENCRYPTION_ERROR = new SpcfPortabilityErrorEnum(5201);
		/// <summary>Error that indicates that the specified key or decryption key was null</summary>
		public static SpcfPortabilityErrorEnum KEY_NULL_ERROR = new SpcfPortabilityErrorEnum(5202);
		/// <summary>Error that indicates the crypto system specified by the name was null</summary>
		public static SpcfPortabilityErrorEnum CRYPTO_SYSTEM_ERROR = new SpcfPortabilityErrorEnum(5203);
		/// <summary>Error that indicates the key name specified to the overloaded interrogate method was null</summary>
		public static SpcfPortabilityErrorEnum KEY_NAME_NULL_ERROR = new SpcfPortabilityErrorEnum(5204);
		/// <summary>Error that indicates that the specified encryption or decryption could not complete due to
		/// an internal error in the specified crypto system</summary>
		public static SpcfPortabilityErrorEnum DECRYPTION_ERROR = new SpcfPortabilityErrorEnum(5205);
		/// <summary>Error that indicates the key provider specified by the name was null</summary>
		public static SpcfPortabilityErrorEnum KEY_PROVIDER_NULL_ERROR = new SpcfPortabilityErrorEnum(5206);
		/// <summary>Error that indicates the cyrpto provider specified by the name was null</summary>
		public static SpcfPortabilityErrorEnum CRYPTO_PROVIDER_NULL_ERROR = new SpcfPortabilityErrorEnum(5207);
		/// <summary>Error that indicates the algorithm type specified was null</summary>
		public static SpcfPortabilityErrorEnum ALGORITHM_ERROR = new SpcfPortabilityErrorEnum(5208);
		/// <summary>Error that indicates the specified cipher mode was null</summary>
		public static SpcfPortabilityErrorEnum CIPHER_MODE_ERROR = new SpcfPortabilityErrorEnum(5209);
		/// <summary>Error that indicates a padding measure failed</summary>
		public static SpcfPortabilityErrorEnum PADDING_ERROR = new SpcfPortabilityErrorEnum(5210);
		/// <summary>Error that indicates a request for a key failed</summary>
		public static SpcfPortabilityErrorEnum KEY_ERROR = new SpcfPortabilityErrorEnum(5211);
		/// <summary>Error that indicates a request for a signature failed</summary>
		public static SpcfPortabilityErrorEnum SIGNATURE_ERROR = new SpcfPortabilityErrorEnum(5212);
		/// <summary>Error that indicates a request for a hash algorith failed</summary>
		public static SpcfPortabilityErrorEnum HASH_ALGORITHM_ERROR = new SpcfPortabilityErrorEnum(5213);

	}
}
