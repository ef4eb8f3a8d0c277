/*
 * Keeps a version as up to four string parts (major, minor, release and patch), filled from
 * integers or by splitting dotted text; ToString joins the parts with dots up to the first part
 * that is null.
 */
using Intuit.Jalrato.Foundations.Portability;

using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific {

	public class SpcfVersionImpl : SpcfVersion
	{
		private String major;
		private String minor;
		private String release;
		private String patch;

		public SpcfVersionImpl()
		{
		    major = null;
		    minor = null;
		    release = null;
		    patch = null;
		}

        public SpcfVersionImpl(int maj, int min, int rel, int pat)
		{
            SpcfParamValidator.CheckIsNotNull(maj, "maj");
            SpcfParamValidator.CheckIsNotNull(min, "min");
            SpcfParamValidator.CheckIsNotNull(rel, "rel");
            SpcfParamValidator.CheckIsNotNull(pat, "pat");

            major = "" + maj;
            minor = "" + min;
            release = "" + rel;
            patch = "" + pat;
		}

        public SpcfVersionImpl(String ver)
		{
            // "2" yields one part and throws; "2.0" sets only major and minor; "1.2.3.4.5" has
            // five parts, so release is set but patch is not, and ToString gives "1.2.3".
            String[] strs = ver.Split('.');

            if (strs.Length >= 2)
            {
                this.major = strs[0];
                this.minor = strs[1];
            }
            else
            {
                throw new SpcfIllegalArgumentException("ver is not an valid version string.");               
            }
                        
            if (strs.Length >= 3)
            {
                this.release = strs[2];
            }

            if (strs.Length == 4)
            {
                this.patch = strs[3];
            }
		}

		/// <summary>
		/// A default-constructed version has no major part and prints as an empty string.
		/// </summary>
		public override String ToString()
		{
			String str = "";

			if (this.major != null) 
			{
				str += this.major;

				if(this.minor != null) 
				{
					str += "." + this.minor;    
				}
				else 
				{
					return str;
				}

				if (this.release != null) 
				{
					str += "." + this.release;  
				}
				else 
				{
					return str;
				}

				if (this.patch != null) 
				{
					str += "." + this.patch;
				}
				else 
				{
					return str;
				}
			}

			return str; 
		}

		public override String Major
		{
            get
            {
                return this.major;
            }
		}

		public override String Minor
		{
			get 
			{			
				return this.minor;
			}
		}

		public override String MajorAndMinor
		{
			get 
			{			
                // There is no null check here, so with both parts null the concatenation gives
                // just ".".
                return this.major + "." + this.minor;
			}
		}

		public override String Release 
		{
			get 
			{			
				return this.release;
			}
		}

		public override String Patch
		{
			get 
			{			
                return this.patch;
			}
		}
    }
}
