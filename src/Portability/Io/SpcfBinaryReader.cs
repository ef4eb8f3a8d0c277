using System.IO;

namespace Intuit.Jalrato.Foundations.Portability.Io
{	
	/// <summary>
	/// Mirrors java.io.DataInputStream
	/// </summary>
    /// <remarks>
    /// Instances of this class passthrough to System.IO.BinaryReader
	/// </remarks>	
	public abstract class SpcfBinaryReader
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public SpcfBinaryReader()
		{
		   
		}                                
        
		/* (non-Javadoc)
		 * @see Intuit.Jalrato.Foundations.Portability.SpcfBinaryReader#close()
		 */ 
		public abstract void Close();

		
		/* (non-Javadoc)
		 * @see Intuit.Jalrato.Foundations.Portability.SpcfBinaryReader#read()
		 */ 
		public abstract int Read();
		
		/* (non-Javadoc)
		 * @see Intuit.Jalrato.Foundations.Portability.SpcfBinaryReader#read(byte[], int, int)
		 */
		public abstract int Read(sbyte[] buf, int offset, int length);
		
		/* (non-Javadoc)
		 * @see Intuit.Jalrato.Foundations.Portability.SpcfBinaryReader#readBoolean()
		 */
		public abstract bool ReadBoolean();
		
		/* (non-Javadoc)
		 * @see Intuit.Jalrato.Foundations.Portability.SpcfBinaryReader#readByte()
		 */
		public abstract sbyte ReadByte();
			
		/* (non-Javadoc)
		 * @see Intuit.Jalrato.Foundations.Portability.SpcfBinaryReader#readChar()
		 */
		public abstract char ReadChar();
		
		/* (non-Javadoc)
		 * @see Intuit.Jalrato.Foundations.Portability.SpcfBinaryReader#readDouble()
		 */
		public abstract double ReadDouble();
		
		/* (non-Javadoc)
		 * @see Intuit.Jalrato.Foundations.Portability.SpcfBinaryReader#readFloat()
		 */
		public abstract float ReadFloat();
		
		/* (non-Javadoc)
		 * @see Intuit.Jalrato.Foundations.Portability.SpcfBinaryReader#readInt()
		 */
		public abstract int ReadInt();
                
		/* (non-Javadoc)
		 * @see Intuit.Jalrato.Foundations.Portability.SpcfBinaryReader#readLong()
		 */
		public abstract long ReadLong();
		
		/* (non-Javadoc)
		 * @see Intuit.Jalrato.Foundations.Portability.SpcfBinaryReader#readShort()
		 */
		public abstract short ReadShort();
        					
		
	}	
}
