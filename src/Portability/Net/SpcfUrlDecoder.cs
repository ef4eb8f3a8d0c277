/*
 * Static URL decoding that forwards to one platform decoder, which the factory creates when the
 * type is first used.
 */
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Net
{
    public abstract class SpcfUrlDecoder
    {
        private static SpcfUrlDecoder sInstance;

        public static string Decode(string encodedText)
        {
            string decoded = null;

            // Returns null without calling the decoder when the input is null or no decoder was
            // created; UTF-8 is the default encoding.
            if (sInstance != null && encodedText != null)
            {
                decoded = sInstance.DoDecode(encodedText, SpcfEncoding.Utf8);
            }

            return decoded;
        }

        public static string Decode(string encodedText, SpcfEncoding encoding)
        {
            return sInstance.DoDecode(encodedText, encoding);
        }

        protected abstract string DoDecode(string encodedText, SpcfEncoding encoding);

        static SpcfUrlDecoder()
        {
            sInstance = SpcfFactory.Instance.CreateUrlDecoder();
        }
    }
}
