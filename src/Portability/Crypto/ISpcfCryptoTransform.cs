namespace Intuit.Jalrato.Foundations.Portability.Crypto
{
    /// <summary>
    /// SpcfCryptoTransform interface represents a cryptographic transformation. This transformation could be either an 
    /// encryption or decryption function.
    /// </summary>
    public interface ISpcfCryptoTransform
    {
        /// <summary>
        /// Performs transformation of the input data block into output data block 
        /// </summary>
        /// <param name="inputBuffer">input data</param>
        /// <param name="inputOffset">the input buffer start position</param>
        /// <param name="inputCount">number of bytes of input data</param>
        /// <returns> 
        /// resultant output from the transformation 
        /// </returns>
		byte[] Transform(byte[] inputBuffer, int inputOffset, int inputCount);
    }
}
