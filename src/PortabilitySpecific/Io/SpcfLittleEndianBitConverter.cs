using System;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    ///<summary>
    /// BitConverter for little endian conversions
    ///</summary>
    ///
    public class SpcfLittleEndianBitConverter : SpcfBitConverter
    {
        ///<summary>
        /// Gets the byte order
        ///</summary>
        ///
        public override SpcfByteOrderEnum ByteOrder
        {
            get
            {
                return SpcfByteOrderEnum.LittleEndian;
            }
        }
 
        ///<summary>
        /// Converts a boolean to its byte representation
        ///</summary>
        ///<returns>The binary representation of the boolean</returns>
        ///
        public override byte[] FromBoolean(bool b)
        {
            // BitConverter.GetBytes uses the byte order of the machine, so these values come out
            // little-endian only where the machine is little-endian.
            return BitConverter.GetBytes(b);
        }

        ///<summary>
        /// Converts a char to its byte representation
        ///</summary>
        ///<returns>The binary representation of the char</returns>
        ///
        public override byte[] FromChar(char c)
        {
            return BitConverter.GetBytes(c);
        }

        ///<summary>
        /// Converts a double to its  byte representation
        ///</summary>
        ///<returns>The binary representation of the double</returns>
        ///
        public override byte[] FromDouble(double d)
        {
            return BitConverter.GetBytes(d);
        }
 
        ///<summary>
        /// Converts a float to its byte representation
        ///</summary>
        ///<returns>The binary representation of the float</returns>
        ///
        public override byte[] FromFloat(float f)
        {
            return BitConverter.GetBytes(f);
        }

        ///<summary>
        /// Converts an int to its byte representation
        ///</summary>
        ///<returns>The binary representation of the int</returns>
        ///
        public override byte[] FromInt(int i)
        {
            return BitConverter.GetBytes(i);
        }

        ///<summary>
        /// Converts a long to its byte representation
        ///</summary>
        ///<returns>The binary representation of the long</returns>
        ///
        public override byte[] FromLong(long l)
        {
            return BitConverter.GetBytes(l);
        }

        ///<summary>
        /// Converts a short to its byte representation
        ///</summary>
        ///<returns>The binary representation of the short</returns>
        ///
        public override byte[] FromShort(short s)
        {
            return BitConverter.GetBytes(s);
        }

        ///<summary>
        /// Interprets the first byte of the given binary data into its boolean representation
        ///</summary>
        ///<param name="buffer">The bytes to convert</param>
        ///<returns>The boolean representation of the given bytes</returns>
        ///
        public override bool ToBoolean(byte[] buffer)
        {
            // Each To method checks the buffer holds at least the bytes it reads from index 0;
            // extra bytes past that are ignored.
            SpcfParamValidator.CheckArrayParams(buffer, 0, 1);
            // Any non-zero first byte reads as true.
            return BitConverter.ToBoolean(buffer, 0);
        }

        ///<summary>
        /// Interprets the first two bytes of the given binary data into its char representation
        ///</summary>
        ///<param name="buffer">The bytes to convert</param>
        ///<returns>The char representation of the given bytes</returns>
        ///
        public override char ToChar(byte[] buffer)
        {
            SpcfParamValidator.CheckArrayParams(buffer, 0, 2);
            // The two bytes are one UTF-16 code unit, not a byte in any chosen encoding.
            return BitConverter.ToChar(buffer, 0);
        }

        ///<summary>
        /// Interprets the first 8 bytes of the given binary data into its double representation
        ///</summary>
        ///<param name="buffer">The bytes to convert</param>
        ///<returns>The double representation of the given bytes</returns>
        ///
        public override double ToDouble(byte[] buffer)
        {
            SpcfParamValidator.CheckArrayParams(buffer, 0, 8);
            // Reads the first 8 bytes; a shorter buffer fails the check above before BitConverter
            // runs.
            return BitConverter.ToDouble(buffer, 0);
        }
       
        ///<summary>
        /// Interprets the first 4 bytes of the given binary data into its float representation
        ///</summary>
        ///<param name="buffer">The bytes to convert</param>
        ///<returns>The float representation of the given bytes</returns>
        ///
        public override float ToFloat(byte[] buffer)
        {
            SpcfParamValidator.CheckArrayParams(buffer, 0, 4);
            return BitConverter.ToSingle(buffer, 0);
        }

        ///<summary>
        /// Interprets the first 4 bytes of the given binary data into its int representation
        ///</summary>
        ///<param name="buffer">The bytes to convert</param>
        ///<returns>The int representation of the given bytes</returns>
        ///
        public override int ToInt(byte[] buffer)
        {
            SpcfParamValidator.CheckArrayParams(buffer, 0, 4);
            return BitConverter.ToInt32(buffer, 0);
        }

        ///<summary>
        /// Interprets the first 8 bytes of the given binary data into its long representation
        ///</summary>
        ///<param name="buffer">The bytes to convert</param>
        ///<returns>The long representation of the given bytes</returns>
        ///
        public override long ToLong(byte[] buffer)
        {
            SpcfParamValidator.CheckArrayParams(buffer, 0, 8);
            return BitConverter.ToInt64(buffer, 0);
        }        
        
        ///<summary>
        /// Interprets the first 2 bytes of the given binary data into its short representation
        ///</summary>
        ///<param name="buffer">The bytes to convert</param>
        ///<returns>The short representation of the given bytes</returns>
        ///
        public override short ToShort(byte[] buffer)
        {
            SpcfParamValidator.CheckArrayParams(buffer, 0, 2);
            return BitConverter.ToInt16(buffer, 0);
        }
    }
}
