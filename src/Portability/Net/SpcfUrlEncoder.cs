/*
 * Static URL encoding backed by one platform encoder, which the factory creates during type
 * initialization.
 */
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Net
{
    public abstract class SpcfUrlEncoder
    {
        private static SpcfUrlEncoder sInstance;

        public static string Encode(string text)
        {
            // UTF-8 is used when no encoding is given.
            return Encode(text, SpcfEncoding.Utf8);
        }

        public static string Encode(string text, SpcfEncoding encoding)
        {
            return sInstance.DoEncode(text, encoding);
        }

        protected abstract string DoEncode(string text, SpcfEncoding encoding);

        static SpcfUrlEncoder()
        {
            sInstance = SpcfFactory.Instance.CreateUrlEncoder();
        }
    }
}
