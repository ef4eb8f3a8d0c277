/*
 * Abstract binary reader base adding no members; subclasses supply every read operation.
 */
namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// Mirrors java.io.DataInputStream
	/// </summary>
	public abstract class SpcfBinaryFileReader : SpcfBinaryReader
	{     
        public SpcfBinaryFileReader()
        {

        }        
	}	
}
