/*
 * Adapts a .NET ResourceManager to the SpcfResourceManager contract, pairing it with one culture
 * that is handed to its lookups. The constructors build or accept the ResourceManager and choose
 * the culture. GetObject, GetTypedObject and GetString then look a key up in that culture, turn a
 * null result into SpcfMissingResourceException, and rethrow the .NET exceptions they catch as
 * their Spcf counterparts. Keys lists the names in the culture's resource set, and ToSpecific
 * hands back the wrapped manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Resources;
using System.Globalization;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Collections;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Resources;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Resources
{
    public class SpcfResourceManagerImpl : SpcfResourceManager
    {
        private ResourceManager mResourceManager = null;

        /// <summary>
        /// Culture passed to each lookup; when it is null, the ResourceManager falls back to the
        /// thread's current UI culture.
        /// </summary>
        private CultureInfo mCultureInfo = null;

        public SpcfResourceManagerImpl(String baseName, String assemblyName) : base()
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(baseName, "baseName");
            SpcfParamValidator.CheckIsNotNullOrEmptyString(assemblyName, "assemblyName");

            try
            {
                // If locating the assembly for assemblyName throws FileNotFoundException, it is
                // reported below as SpcfMissingResourceException.
                mResourceManager = new ResourceManager(baseName, SpcfClassImpl.GetAssembly(assemblyName));

                // Lookups are fixed to the culture current at construction, so a later change of
                // the thread's culture does not affect this instance.
                if (CultureInfo.CurrentCulture != null)
                    mCultureInfo = CultureInfo.CurrentCulture;
                else
                    mCultureInfo = CultureInfo.InvariantCulture;
            }
            catch (ArgumentNullException e)
            {
                throw new SpcfArgumentNullException(e);
            }
            catch (FileNotFoundException e)
            {
                throw new SpcfMissingResourceException(e);
            }
        }

        public SpcfResourceManagerImpl(String baseName, SpcfLocaleInfo locale, String assemblyName) : base()
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(baseName, "baseName");
            SpcfParamValidator.CheckIsNotNullOrEmptyString(assemblyName, "assemblyName");
            SpcfParamValidator.CheckIsNotNull(locale, "locale");

            try
            {
                mResourceManager = new ResourceManager(baseName, SpcfClassImpl.GetAssembly(assemblyName));

                String language;

                // Country takes precedence: Language "en" with Country "US" gives "en-US", and
                // false keeps the user's overrides of culture settings from being applied. With
                // Country set and Language null, the concatenation gives "-US", which CultureInfo
                // rejects with an ArgumentException.
                if (locale.Country != null)
                {
                    language = locale.Language + "-" + locale.Country;

                    mCultureInfo = new CultureInfo(language, false);
                }
                else if (locale.Language != null) 
                {
                    language = locale.Language;
                    mCultureInfo = new CultureInfo(language, false);
                }
                else
                {
                    // With neither part set, lookups use the invariant culture, so only the
                    // neutral resources are found.
                    mCultureInfo = CultureInfo.InvariantCulture;
                }
            }
            catch (ArgumentNullException e)
            {
                throw new SpcfArgumentNullException(e);
            }
            catch (ArgumentException e) 
            {
                // This clause must follow the ArgumentNullException one, because
                // ArgumentNullException derives from ArgumentException and a later clause for it
                // would not compile. Unrecognised culture names land here.
                throw new SpcfIllegalArgumentException(e);
            }
            catch (FileNotFoundException e) 
            {
                throw new SpcfMissingResourceException(e);
            }
        }

        /// <summary>
        /// Creates a wrapper from a native resource manager and locale.
        /// Platform specific constructor (not in JavaSE API)
        /// </summary>
        public SpcfResourceManagerImpl(ResourceManager nativeResourceManager, CultureInfo nativeLocale)
            : base()
        {
            SpcfParamValidator.CheckIsNotNull(nativeResourceManager, "nativeResourceManager");
            SpcfParamValidator.CheckIsNotNull(nativeLocale, "nativeLocale");
            mResourceManager = nativeResourceManager;
            mCultureInfo = nativeLocale;
        }

        /// <summary>
        /// Returns the encapsulated .NET ResourceManager instance
        /// Platform specific method (not in JavaSE API)
        /// </summary>
        public ResourceManager ToSpecific()
        {
            if (mResourceManager == null)
            {
                throw new SpcfNullPointerException("Private ResourceManager object not instantiated.");
            }

            return mResourceManager;
        }

        public override Object GetObject(String key)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(key, "key");
            Object retval = null;

            try
            {
                // The culture overload pins the lookup to the stored culture, while the other
                // overload uses the thread's current UI culture.
                if (mCultureInfo == null)
                {
                    retval = mResourceManager.GetObject(key);
                }
                else
                {
                    retval = mResourceManager.GetObject(key, mCultureInfo);
                }

                // ResourceManager returns null for a key absent from the culture and all its
                // fallbacks, so this becomes a missing-resource error naming the key and the base
                // name.
                if (retval == null)
                {
                    String msg = "Can't find resource for for key: " + key + " in " + mResourceManager.BaseName;
                    throw new SpcfMissingResourceException(msg);
                }

                return retval;
            }
            catch (ArgumentNullException e)
            {
                throw new SpcfArgumentNullException(e);
            }
            catch (InvalidOperationException e)
            {
                throw new SpcfInvalidOperationException(e);
            }
            catch (MissingManifestResourceException e)
            {
                // Unlike a single missing key, this means no resource set was found at all for the
                // culture or for the neutral fallback.
                throw new SpcfMissingResourceException(e);
            }
        }

        public override T GetTypedObject<T>(String key)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(key, "key");
            Object retval = null;

            try
            {
                if (mCultureInfo == null)
                {
                    retval = mResourceManager.GetObject(key);
                }
                else
                {
                    retval = mResourceManager.GetObject(key, mCultureInfo);
                }

                if (retval == null)
                {
                    String msg = "Can't find resource for for key: " + key + " in " + mResourceManager.BaseName;
                    throw new SpcfMissingResourceException(msg);
                }

                // The cast unboxes value types only to their exact type. A resource stored as a
                // boxed int, read with T long, throws InvalidCastException, and so does a string
                // read with T int; both become SpcfClassCastException.
                return (T)retval;
            }
            catch (ArgumentNullException e)
            {
                throw new SpcfArgumentNullException(e);
            }
            catch (InvalidOperationException e)
            {
                throw new SpcfInvalidOperationException(e);
            }
            catch (InvalidCastException e)
            {
                throw new SpcfClassCastException(e);
            }
            catch (MissingManifestResourceException e)
            {
                throw new SpcfMissingResourceException(e);
            }
        }


        public override String GetString(String key)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(key, "key");
            String retval = null;

            try
            {
                if (mCultureInfo == null)
                {
                    retval = mResourceManager.GetString(key);
                }
                else
                {
                    retval = mResourceManager.GetString(key, mCultureInfo);
                }

                if (retval == null)
                {
                    String msg = "Can't find resource for for key: " + key + " in " + mResourceManager.BaseName;
                    throw new SpcfMissingResourceException(msg);
                }

                return retval;
            }
            catch (ArgumentNullException e)
            {
                throw new SpcfArgumentNullException(e);
            }
            catch (InvalidOperationException e)
            {
                // ResourceManager.GetString throws InvalidOperationException when the key holds a
                // non-string value, such as an image.
                throw new SpcfInvalidOperationException(e);
            }
            catch (MissingManifestResourceException e)
            {
                throw new SpcfMissingResourceException(e);
            }

        }

        /// <summary>
        /// Returns an iterator that contains the resource keys contained within the
        /// ResourceManager.
        /// </summary>
        public override SpcfIterator<String> Keys
        {
            get
            {
                // Both flags are true, so the set is loaded if needed and the nearest culture that
                // has resources is used; keys found only in a parent culture's set are not listed.
                System.Collections.IDictionaryEnumerator enumerator = mResourceManager.GetResourceSet(mCultureInfo, true, true).GetEnumerator();
                // Keys are copied into a list, so the returned iterator is a snapshot independent
                // of the resource set's enumerator.
                List<string> keysList = new List<string>();

                while (enumerator.MoveNext())
                {
                    keysList.Add(enumerator.Key.ToString());
                }
                return new SpcfIteratorImpl<String>(keysList.GetEnumerator());
            }
        }
    }
}
