/*
 * Converts primitive values to and from byte arrays in big-endian order, most significant byte
 * first. Each From method takes the bytes BitConverter produces in the host's order and reverses
 * them. Each To method checks the buffer, copies the bytes for the type into a fresh array,
 * reverses that copy and decodes it with BitConverter. ByteOrder always reports BigEndian,
 * matching this fixed layout.
 */
using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    public class SpcfBigEndianBitConverter
        : Portability.Io.SpcfBitConverter
    {
        #region Portability.Io.SpcfBitConverter Members

		/// <summary> Gets the byte order of this converter.
        /// </summary>
        public override Portability.Io.SpcfByteOrderEnum ByteOrder
		{
			get
			{
				return Portability.Io.SpcfByteOrderEnum.BigEndian;
			}
		}
        public override byte[] FromBoolean(bool b) 
        { 
            // A boolean is a single byte, so there is nothing to reverse; true encodes as 1 and
            // false as 0.
            byte[] data = BitConverter.GetBytes(b);
            return data;
        }

        public override byte[] FromChar(char c) 
        { 
            byte[] data = BitConverter.GetBytes(c);
            Array.Reverse(data);
            return data;
        }

        public override byte[] FromDouble(double d) 
        { 
            byte[] data = BitConverter.GetBytes(d);
            Array.Reverse(data);
            return data;
        }

        public override byte[] FromFloat(float f) 
        { 
            byte[] data = BitConverter.GetBytes(f);
            Array.Reverse(data);
            return data;
        }

        public override byte[] FromInt(Int32 i) 
        { 
            byte[] data = BitConverter.GetBytes(i);
            // Example on a little-endian host: 0x01020304 comes from GetBytes as 04 03 02 01 and
            // leaves here as 01 02 03 04.
            Array.Reverse(data);
            return data;
        }

        public override byte[] FromLong(Int64 l) 
        { 
            byte[] data = BitConverter.GetBytes(l);
            Array.Reverse(data);
            return data;
        }

        public override byte[] FromShort(Int16 s) 
        { 
            byte[] data = BitConverter.GetBytes(s);
            Array.Reverse(data);
            return data;
        }

        public override bool ToBoolean(byte[] buffer) 
        { 
            // Only byte 0 is read, and BitConverter.ToBoolean turns any nonzero value into true.
            Portability.SpcfParamValidator.CheckArrayParams(
                buffer, 0, sizeof(bool));
            return BitConverter.ToBoolean(buffer, 0);
        }

        public override char ToChar(byte[] buffer) 
        {
            Portability.SpcfParamValidator.CheckArrayParams(
                buffer, 0, sizeof(char));
            // Only the first two bytes are used and any further bytes are ignored; copying them
            // first keeps the caller's buffer from being reversed in place.
            byte[] data = new byte[sizeof(char)];
            Array.Copy(buffer, 0, data, 0, sizeof(char));
            Array.Reverse(data);
            return BitConverter.ToChar(data, 0);
        }

        public override double ToDouble(byte[] buffer) 
        { 
            Portability.SpcfParamValidator.CheckArrayParams(
                buffer, 0, sizeof(double));
            byte[] data = new byte[sizeof(Double)];
            Array.Copy(buffer, 0, data, 0, sizeof(Double));
            Array.Reverse(data);
            return BitConverter.ToDouble(data, 0);
        }

        public override float ToFloat(byte[] buffer) 
        { 
            Portability.SpcfParamValidator.CheckArrayParams(
                buffer, 0, sizeof(float));
            byte[] data = new byte[sizeof(float)];
            Array.Copy(buffer, 0, data, 0, sizeof(float));
            Array.Reverse(data);
            return BitConverter.ToSingle(data, 0);
        }

        public override Int32 ToInt(byte[] buffer) 
        { 
            Portability.SpcfParamValidator.CheckArrayParams(
                buffer, 0, sizeof(Int32));
            byte[] data = new byte[sizeof(Int32)];
            Array.Copy(buffer, 0, data, 0, sizeof(Int32));
            Array.Reverse(data);
            return BitConverter.ToInt32(data, 0);
        }

        public override Int64 ToLong(byte[] buffer) 
        { 
            Portability.SpcfParamValidator.CheckArrayParams(
                buffer, 0, sizeof(Int64));
            byte[] data = new byte[sizeof(Int64)];
            Array.Copy(buffer, 0, data, 0, sizeof(Int64));
            Array.Reverse(data);
            return BitConverter.ToInt64(data, 0);
        }

        public override Int16 ToShort(byte[] buffer) 
        { 
            Portability.SpcfParamValidator.CheckArrayParams(
                buffer, 0, sizeof(Int16));
            byte[] data = new byte[sizeof(Int16)];
            Array.Copy(buffer, 0, data, 0, sizeof(Int16));
            Array.Reverse(data);
            return BitConverter.ToInt16(data, 0);
        }

        #endregion
    }
}
