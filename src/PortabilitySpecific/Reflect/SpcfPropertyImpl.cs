using System;
using System.Reflection;
using System.Collections.Generic;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Collections;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect
{
    /// <c>SpcfPropertyImpl</c> wraps the functionality of the .NET type
    ///<c>Property</c>. Since there is no analog for the .NET type <c>PropertyInfo</c>,
    ///the attributes contained by this class derive from that .NET type.
    public class SpcfPropertyImpl : SpcfProperty
    {
        /// <summary>
        /// Null only when built by the parameterless constructor; every member that reads it,
        /// except ToString, GetHashCode, Equals and ToSpecific, calls CheckIsNotNull first.
        /// </summary>
        private PropertyInfo mEncapsulatedProperty;

        ///<summary>
        ///True if this Property object represents an actual underlying property,
        ///as found by SpcfClass.GetProperty (vs. an object created by SpcfClassImpl.GetAllProperties()
        ///which could either be an actual property or a Get/Set method)
        ///</summary>
        protected bool mIsActualProperty = true;


        ///<summary>Creates a new SpcfPropertyImpl (using default value)</summary>
        public SpcfPropertyImpl()
        {
            // A property built this way fails every validated member until a subclass sets the
            // wrapped PropertyInfo.
            mEncapsulatedProperty = null;
        }

        ///<summary>Creates a new SpcfProperty wrapper object.</summary>
        ///<param name="p">the .NET <c>PropertyInfo</c> item to wrap.</param>
        public SpcfPropertyImpl(PropertyInfo p)
        {
            mEncapsulatedProperty = p;
        }

        /// <summary>
        /// Nothing in this class sets the flag to false, so a plain SpcfPropertyImpl always reports
        /// true.
        /// </summary>
        public override bool IsActualProperty()
        {
            return mIsActualProperty;
        }


        ///<summary>Determines if the property has a getter method.</summary>
        ///<returns><c>true</c> if this is a readable <c>SpcfProperty</c>; <c>false</c> if not.</returns>
        public override bool CanRead()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
            return mEncapsulatedProperty.CanRead;
        }

        ///<summary>Determines if the property has a setter method.</summary>
        ///<returns><c>true</c> if this is a writable <c>SpcfProperty</c>; <c>false</c> if not.</returns>
        public override bool CanWrite()
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
            return mEncapsulatedProperty.CanWrite;
        }

        ///<summary>
        ///Returns the value of the property for the given object.
        ///
        ///See: <see cref="Foundations.Portability.Reflect.SpcfProperty" />
        ///</summary>
        ///<param name="obj"></param>
        ///<param name="index">Compensate for .NET 1st optional object.</param>
        ///<returns></returns>
        public override Object GetValue(Object obj, Object[] index)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
            try
            {
                // PropertyInfo.GetValue takes the index array directly, so a null index suits a
                // non-indexed property and an indexer needs one value per index parameter.
                return mEncapsulatedProperty.GetValue(obj, index);
            }
            catch (TargetException e)
            {
                // TargetException (for example a null obj on an instance property) becomes an
                // illegal-argument error, not a missing-method one.
                throw new SpcfIllegalArgumentException(e);
            }
            catch (ArgumentException e) 
            {
                // The missing-getter case is recognised only by the message text, the .NET
                // Framework's or Mono's, so a localized or reworded message falls through to the
                // illegal-argument branch.
                if(e.Message.Contains("Property Get method was not found") || e.Message.Contains("Get Method not found")) 
                {
                    throw new SpcfClassNoSuchMethodException(e);
                }
                else
                {
                    throw new SpcfIllegalArgumentException(e);
                }
            }
        }

        ///<summary>Assigns a new property value.</summary>
        ///<param name="obj">Object that contains the property to determine the
        ///value of. Object is needed to get metadata about obj.</param>
        ///<param name="newValue">New value for the property.</param>
        public override void SetValue(Object obj, Object newValue)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
            try
            {
                // The index is always null, so this cannot set an indexer.
                mEncapsulatedProperty.SetValue(obj, newValue, null);
            }
            catch (TargetException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (ArgumentException e)
            {
                // The setter text differs from the getter text above; one of the .NET Framework
                // or Mono messages must match or a missing setter is reported as an illegal
                // argument.
                if (e.Message.Contains("Property set method not found") || e.Message.Contains("Set Method not found"))
                {
                    throw new SpcfClassNoSuchMethodException(e);
                }
                else
                {
                    throw new SpcfIllegalArgumentException(e);
                }
            }
        }

        ///<summary>
        ///Returns a string describing the <c>SpcfProperty</c>
        ///object.
        ///</summary>
        ///<returns>A string describing the <c>SpcfProperty</c>.</returns>
        public override String ToString()
        {
            // An empty string rather than an exception, so an unset wrapper can still be logged.
            if (mEncapsulatedProperty == null)
                return "";
            else
                return mEncapsulatedProperty.ToString();
        }

        /// <summary>
        /// Returns the Class object containing this Property
        /// </summary>
        public override SpcfClass DeclaringClass
        {
            get 
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
                // A new wrapper is built on each read, so callers compare with Equals rather than
                // by reference.
                return new SpcfClassImpl(mEncapsulatedProperty.DeclaringType);
            }
        }

        /// <summary>
        /// Returns the Property name
        /// </summary>
        public override String Name
        {
            get 
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
                return mEncapsulatedProperty.Name;
            }
        }

        /// <summary>
        /// Returns Property's .NET hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Kept consistent with Equals: unset wrappers all hash to 0, and set ones hash as the
            // wrapped PropertyInfo does.
            if (mEncapsulatedProperty == null)
                return 0;
            else
                return mEncapsulatedProperty.GetHashCode();
        }

        /// <summary>
        /// Returns Property type
        ///</summary>
        public override SpcfClass PropertyType
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
                return new SpcfClassImpl(mEncapsulatedProperty.PropertyType);
            }
        }

        ///<summary>Extends the .NET <c>Object.Equals()</c> method. Compares the encapsulated .NET object with the object
        ///passed as a parameter to determine equality. Parameter must also be of type <c>SpcfPropertyImpl</c>.
        ///Returns <c>true</c> if the wrapped .NET <c>PropertyInfo</c> object is equal to the
        ///.NET object wrapped by this <c>SpcfPropertyImpl</c>.</summary>
        public override bool Equals(Object obj)
        {
            // An unset wrapper never equals anything, including itself, so such objects do not
            // behave as dictionary keys.
            if (mEncapsulatedProperty == null)
            {
                return false;
            }

            if (obj == null)
            {
                return false;
            }

            // Only another SpcfPropertyImpl can be equal; other SpcfProperty types give false even
            // when they describe the same property.
            if (obj is SpcfPropertyImpl)
            {
                PropertyInfo convertedObject = ((SpcfPropertyImpl)obj).ToSpecific();
                if (convertedObject == null)
                {
                    return false;
                }
                else
                {
                    return mEncapsulatedProperty.Equals(convertedObject);
                }
            }

            // Parameter object not of the same type
            return false;
        }

        /// <returns>the encapsulated .NET item.</returns>
        /// <remarks> 
        ///Platform specific method (not in JavaSE API).
        /// </remarks>
        public PropertyInfo ToSpecific()
        {
            return mEncapsulatedProperty;
        }

        public override String GenericType
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated Property");
                String name = mEncapsulatedProperty.PropertyType.ToString();

                int iBackTick = name.IndexOf("`");
                if (iBackTick != -1)
                {
                    // "System.Collections.Generic.List`1[System.String]" gives
                    // "System.Collections.Generic.List<System.String>".
                    name = SpcfConstructorImpl.RewriteGenericName(name);
                }

                return name;

            }
        }

        public override SpcfMethod GetGetMethod(bool nonPublic)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
            // Returns null rather than throwing when there is no getter, or when it is non-public
            // and nonPublic is false.
            MethodInfo lOutputMethod = mEncapsulatedProperty.GetGetMethod(nonPublic);
            if (lOutputMethod != null)
            {
                return new SpcfMethodImpl(lOutputMethod);
            }
            return null;
        }

        public override SpcfMethod GetSetMethod(bool nonPublic)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
            MethodInfo lOutputMethod = mEncapsulatedProperty.GetSetMethod(nonPublic);
            if (lOutputMethod != null)
            {
                return new SpcfMethodImpl(lOutputMethod);
            }
            return null;
        }


        public override SpcfAnnotation GetAnnotation(Type type)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
            SpcfParamValidator.CheckIsNotNull(type, "type");
            // GetCustomAttributes is called with inherit true, so attributes on overridden base
            // declarations are found too.
            SpcfAnnotation[] theAnnotations = Annotations;

            foreach (SpcfAnnotation an in theAnnotations)
            {
                // Only the first attribute of an exact type match is returned; subclasses of type
                // do not match.
                if (an.AnnotationType().Equals(type))
                {
                    return an;
                }
            }
            return null;
        }


        public override SpcfAnnotation GetGetterAnnotation(Type type)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
            SpcfParamValidator.CheckIsNotNull(type, "type");
            // nonPublic true, so annotations on private or protected accessors are found as well.
            SpcfMethod getter = GetGetMethod(true);
            if (getter == null)
            {
                return null;
            }
            SpcfAnnotation[] theAnnotations = getter.Annotations;

            foreach (SpcfAnnotation an in theAnnotations)
            {
                if (an.AnnotationType().Equals(type))
                {
                    return an;
                }
            }
            return null;
        }


        public override SpcfAnnotation GetSetterAnnotation(Type type)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
            SpcfParamValidator.CheckIsNotNull(type, "type");
            SpcfMethod setter = GetSetMethod(true);
            if (setter == null)
            {
                return null;
            }
            SpcfAnnotation[] theAnnotations = setter.Annotations;

            foreach (SpcfAnnotation an in theAnnotations)
            {
                if (an.AnnotationType().Equals(type))
                {
                    return an;
                }
            }
            return null;
        }

        public override bool IsAnnotationPresent(Type type)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
            SpcfParamValidator.CheckIsNotNull(type, "type");

            if (GetAnnotation(type) == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public override bool IsGetterAnnotationPresent(Type type)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
            SpcfParamValidator.CheckIsNotNull(type, "type");
            if (GetGetterAnnotation(type) == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public override bool IsSetterAnnotationPresent(Type type)
        {
            SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
            SpcfParamValidator.CheckIsNotNull(type, "type");
            if (GetSetterAnnotation(type) == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public override SpcfAnnotation[] Annotations
        {
            get
            {
                SpcfParamValidator.CheckIsNotNull(mEncapsulatedProperty, "encapsulated property");
                Object[] retval = mEncapsulatedProperty.GetCustomAttributes(true);
                SpcfAnnotation[] convertedRetval = new SpcfAnnotation[retval.Length];

                for (int i = 0; i < retval.Length; i++)
                {
                    // The cast holds because GetCustomAttributes returns only Attribute instances.
                    convertedRetval[i] = new SpcfAnnotationImpl((Attribute)retval[i]);
                }

                return convertedRetval;
            }
        }

        public bool MatchesNameAndType(List<SpcfProperty> propertyList)
        {
            if (propertyList == null)
            {
                return false;
            }

            foreach (SpcfProperty prop in propertyList)
            {
                // Matches on name and on the wrapped type only; the declaring class is not
                // compared, so a property of the same name and type in another class matches.
                if (this.Name.Equals(prop.Name) && this.PropertyType.Equals(prop.PropertyType))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
