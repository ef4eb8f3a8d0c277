/*
 * Holds a 16-byte identifier in the byte order of System.Guid.ToByteArray and converts it to and
 * from Guid text. Every constructor fills mBytes. Text input, whether random, EmptyGuid, a
 * validated string or a Guid, is parsed by ToByteArray(String), while a byte array is stored as
 * given. ToString, StandardFormatString and Specific all rebuild a Guid from mBytes, so the text
 * is always the lowercase hyphenated form. Equals and GetHashCode work only on the bytes.
 */
using Intuit.Jalrato.Foundations.Portability;

using System;
using System.Text;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific {
	//This class is designed to mimic: java.util.UUID

	[Serializable]
	public class SpcfUniqueIdImpl : SpcfUniqueId
	{
		private const long serialVersionUID = -5416092023493031186L ;

	    /// <summary>
	    /// Defaults to the EmptyGuid value rather than a random one.
	    /// </summary>
	    public SpcfUniqueIdImpl() : this(false)
		{ }
		
		private byte[] mBytes = null;

		public SpcfUniqueIdImpl(bool initializeToRandomValue) {
			String uniqueIdStr = null;

			if (initializeToRandomValue) {
				uniqueIdStr = DoGenerateRandomUniqueIdString();
			}
			else  {
				uniqueIdStr = EmptyGuid;
			}
			mBytes = this.ToByteArray(uniqueIdStr);
		}

		public SpcfUniqueIdImpl(String s) {
            SpcfParamValidator.CheckIsNotNull(s, "s");
			// ValidateFormat rewrites each accepted form into one hyphenated form, so the Guid
			// parser sees only that form.
			mBytes = this.ToByteArray(ValidateFormat(s));
		}

		public SpcfUniqueIdImpl(byte[] bytes) {
            SpcfParamValidator.CheckIsNotNull(bytes, "bytes");

			if (!(bytes.Length == 16)) {
				throw new SpcfIllegalArgumentException("bytes must be 16 bytes in length");
			}

			// The caller's array is kept, not copied, and ToByteArray() returns this same array,
			// so changes made through either reference alter this identifier.
			mBytes = bytes;
		}

        public SpcfUniqueIdImpl(Guid guid)
        {
            mBytes = this.ToByteArray(guid.ToString());
        }

		public override bool Equals(Object o) {
			if (o == null) {
				return false;
			}
			else if (o is SpcfUniqueIdImpl) {
				byte[] cBytes = ((SpcfUniqueIdImpl) o).ToByteArray();			 

				if (!(cBytes.Length == mBytes.Length))
					return false;

				for (int i = 0; i < mBytes.Length; i++) {
					if (!(mBytes[i] == cBytes[i]))
						return false;
				}
				return true; 			
			}
			return false;	
		}

		public override int GetHashCode() {
			int hashCode = 0;

			for (int i = 0; i < mBytes.Length; i++)
				hashCode += ((mBytes[i] * 31) ^ (mBytes.Length-(i+1)));

			return hashCode;
		}


		override public String ToString() {
			return new Guid(mBytes).ToString();
		}			

		override public String StandardFormatString {
			get {
				return ToString();
			}
		}

		override protected String DoGenerateRandomUniqueIdString() {
			Guid g = Guid.NewGuid();
			return g.ToString();					
		}


		public byte[] ToByteArray() {
			return mBytes;
		}
		
		/// <summary>
		/// An unparseable string makes the Guid constructor throw, so invalid text never reaches
		/// mBytes.
		/// </summary>
		public byte[] ToByteArray(String standardizedString) {
			Guid g = new Guid(standardizedString);
			return g.ToByteArray();			
		}

		public Guid Specific {
			get {
				return new Guid(mBytes);
			}
		}
		
		/// <summary>
		/// Accepts 32 hex digits, or 36 characters with one non-alphanumeric separator at positions
		/// 8, 13, 18 and 23, in either case optionally wrapped in braces or parentheses. For
		/// example, a 38-character string in braces with colons as separators loses its braces and
		/// then its colons, which leaves 32 digits. The result is rebuilt with hyphens in
		/// 8-4-4-4-12 groups.
		/// </summary>
		protected String ValidateFormat(String s) {
			int len = s.Length;
			String u = s.ToLower();

			if (len == 0) {
				throw new SpcfIllegalArgumentException("Unique ID: " + s + " cannot be zero length.");
			}		

			if (len > 38 || len < 32) {
				throw new SpcfIllegalArgumentException("Unique ID: "+ s + " is not the correct size");
			}

			if (s[0] == '{') {
				if (!(s[len-1] == '}')) {
					throw new SpcfIllegalArgumentException("Unique ID: " + s + " does not have the correct format.");
				}
				u = u.Substring(1, (len-2)); 
			}

			if (s[0] == '(') {
				if (!(s[len-1] == ')')) {
					throw new SpcfIllegalArgumentException("Unique ID: " + s + " does not have the correct format.");
				}
				u = u.Substring(1, (len-2)); 
			}

			if (u.Length == 36) {
				char separator = u[8];

				bool invalidSeparator = char.IsLetterOrDigit(separator);
				if (invalidSeparator)
					throw new SpcfIllegalArgumentException("Unique ID: "+ s + " does not have the correct format.");

				invalidSeparator = false;

				if (!(u[13] == separator))
					invalidSeparator = true;

				if (!(u[18] == separator))
					invalidSeparator = true;

				if (!(u[23] == separator))
					invalidSeparator = true;

				if (invalidSeparator)
					throw new SpcfIllegalArgumentException("Unique ID: "+ s + " does not have the correct format.");

				StringBuilder nSb = new StringBuilder();
				nSb.Append(u.Substring(0,8));
				nSb.Append(u.Substring(9,4));
				nSb.Append(u.Substring(14,4));
				nSb.Append(u.Substring(19,4));
				nSb.Append(u.Substring(24));

				u = nSb.ToString();						 
			}

			if (!(u.Length == 32)) {
				throw new SpcfIllegalArgumentException("Unique ID: "+ s + " does not have the correct format.");
			}

			for (int i = 0; i < u.Length; i++) {
				char c = u[i];
				if (!Uri.IsHexDigit(c)) {
					throw new SpcfIllegalArgumentException("Unique ID: "+ s +" has invalid hexadecimal digits.");
				}			
			}			

			StringBuilder sb = new StringBuilder();
			sb.Append(u.Substring(0,8));
			sb.Append("-");
			sb.Append(u.Substring(8,4));
			sb.Append("-");
			sb.Append(u.Substring(12,4));
			sb.Append("-");
			sb.Append(u.Substring(16,4));
			sb.Append("-");
			sb.Append(u.Substring(20));

			return sb.ToString();			
		}
	}
}
