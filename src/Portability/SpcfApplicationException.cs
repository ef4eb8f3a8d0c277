using System;
using System.Runtime.Serialization;
using System.Text;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// ISpcfExceptions that are not likely to be recovered from and thus should be
    /// logged and kill the execution of the system.
    /// </summary>
    [Serializable]
    public class SpcfApplicationException : System.Exception, ISpcfException, ISpcfIncident
    {
        #region JALRATO Serialization Algorithm

        /// <summary>
        /// System internal constructor used to deserialize this class's saved State
        /// </summary>
        /// <param name="info">The SerializationInfo object containing the saved object State</param>
        /// <param name="context">The StreamingContext for this serialization</param>
        public SpcfApplicationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Field names must match GetObjectData exactly, or deserialization fails on the
            // missing entry.
            mApplicationIdOverride  = info.GetInt32("mApplicationIdOverride");
            mArchitectureIdOverride = info.GetInt32("mArchitectureIdOverride");
            mErrorIdOverride        = info.GetInt32("mErrorIdOverride");
            mModuleIdOverride       = info.GetInt32("mModuleIdOverride");
            mOperationalIdOverride  = info.GetString("mOperationalIdOverride");
            mMessageOverride        = info.GetString("mMessageOverride");
            mMessageOverridden      = info.GetBoolean("mMessageOverridden");
            mApplicationIdOverridden  = info.GetBoolean("mApplicationIdOverridden");
            mArchitectureIdOverridden = info.GetBoolean("mArchitectureIdOverridden");
            mErrorIdOverridden      = info.GetBoolean("mErrorIdOverridden");
            mModuleIdOverridden     = info.GetBoolean("mModuleIdOverridden");
            mOperationalIdOverridden  = info.GetBoolean("mOperationalIdOverridden");
            // Priority is stored as text and parsed back, so ToString and Parse on SpcfPriority
            // must round-trip.
            mPriority               = SpcfPriority.Parse(info.GetString("mPriority"));
                    
            mInstanceId             = info.GetString("mInstanceId");
        }

        /// <summary>
        /// Called by runtime during Serialization to save the State of an object.
        /// Serializable subclasses must define their own methods and call their
        /// superclass method first.
        /// </summary>
        /// <param name="info">The SerializationInfo object containing the saved object State</param>
        /// <param name="context">The StreamingContext for this serialization</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("mApplicationIdOverride", mApplicationIdOverride );
            info.AddValue("mArchitectureIdOverride", mArchitectureIdOverride );
            info.AddValue("mErrorIdOverride", mErrorIdOverride );
            info.AddValue("mModuleIdOverride", mModuleIdOverride );
            info.AddValue("mOperationalIdOverride", mOperationalIdOverride );
            info.AddValue("mMessageOverride", mMessageOverride);
            // Priority is written as text to match the Parse call in the deserializing
            // constructor.
            info.AddValue("mPriority", mPriority.ToString() );
            info.AddValue("mApplicationIdOverridden", mApplicationIdOverridden);
            info.AddValue("mArchitectureIdOverridden", mArchitectureIdOverridden);
            info.AddValue("mErrorIdOverridden", mErrorIdOverridden );
            info.AddValue("mModuleIdOverridden", mModuleIdOverridden);
            info.AddValue("mMessageOverridden", mMessageOverridden);
            info.AddValue("mOperationalIdOverridden", mOperationalIdOverridden );
            
            info.AddValue("mInstanceId", mInstanceId );
            // The base call adds the message and inner exception; without it those would be lost.
            base.GetObjectData(info, context);
        }
        #endregion

        /// <summary>
        ///  Constructs an SpcfApplicationException with no entactic context.
        /// </summary>
        public SpcfApplicationException()
            : base()
        {
            // nop
        }

        /// <summary>
        ///  Constructs an SpcfApplicationException with the specified message and 
        ///  no entactic context.
        /// </summary>
        /// <param name="message">human readable message describing the exception</param>
        public SpcfApplicationException(string message)
            : base(message)
        {
            // nop
        }

        /// <summary>
        ///  Constructs an SpcfApplicationException with the specified message, root cause,
        ///  and no entactic context.
        /// </summary>
        /// <param name="message">human readable message describing the exception</param>
        /// <param name="cause">the Exception that caused this SpcfApplicationException</param>
        public SpcfApplicationException(string message, 
                                        System.Exception e) : 
                                        base(message, e)
        {
            // nop
        }

        /// <summary>
        ///  Constructs an SpcfApplicationException with no entactic context.
        ///  This is an explicit root cause condition.  If this is being thrown
        ///  as the result of handling an lower-level exception, the other constructors
        ///  are recommended.
        /// 
        /// </summary>
        /// <param name="cause">the Exception that caused this SpcfApplicationException</param>
        public SpcfApplicationException(System.Exception e) : base(null, e)
        {
            // nop
        }

        /// <summary>
        ///  Constructs an SpcfApplicationException with the specified message and 
        ///  entactic context.
        ///  This is an explicit root cause condition.
        /// 
        /// </summary>
        /// <param name="message">the human readable message describing the exception</param>
        /// <param name="cause">the Exception that caused this SpcfApplicationException</param>
        /// <param name="applicationId">the id of the application that caused this SpcfApplicationException</param>
        /// <param name="architectureId">the id of the architectural layer that caused this SpcfApplicationException</param>
        /// <param name="moduleId">the id of the module that caused this SpcfApplicationException</param>
        public SpcfApplicationException(int applicationId, int architectureId, int moduleId)
        {
            // Coded constructors apply only non-zero ids.
            SetExceptionCode(applicationId, architectureId, moduleId);
        }

        public SpcfApplicationException(string message, int applicationId, int architectureId, int moduleId)
            : 
            base(message)
        {
            SetExceptionCode(applicationId, architectureId, moduleId);
        }

        public SpcfApplicationException(string message, System.Exception e, int applicationId, int architectureId, int moduleId)
            :
            base(message, e)
        {
            SetExceptionCode(applicationId, architectureId, moduleId);
        }

        public SpcfApplicationException(System.Exception e, int applicationId, int architectureId, int moduleId)
            :
            base(null, e)
        {
            SetExceptionCode(applicationId, architectureId, moduleId);
        }

        protected void SetExceptionCode(int applicationId, int architectureId, int moduleId)
        {
            // Zero means "not supplied", so that layer keeps the value from its ForDefiningType
            // property.
            if (applicationId != 0) {
                OverrideApplicationId(applicationId);
            }       
            if (architectureId != 0) {
                OverrideArchitectureId(architectureId);
            } 
            if (moduleId != 0) {
                OverrideModuleId(moduleId);
            }
        }

        protected int mApplicationIdOverride = 0;
        protected bool mApplicationIdOverridden = false;

        public bool ApplicationIdOverridden {
            get {
                return mApplicationIdOverridden;
            }
        }
        /// <summary>
        /// Override the value for this instance's Application Id.
        /// Instances of the java.le class do not have a default implementation.
        /// This method overrides any default implementation.
        /// </summary>
        /// <param name="id">The Application Id to overwrite</param>
        public virtual void OverrideApplicationId(int id)
        {
            // The flag, not the value, chooses the override, so overriding with 0 still replaces
            // the type default.
            mApplicationIdOverridden = true;
            mApplicationIdOverride = id;
        }

        /// <summary>
        /// Retrieve the id for the application.
        /// Instances of the java.le class do not have a default implementation of this method.
        /// </summary>
        /// <returns>an integer the value 0</returns>
        public virtual int ApplicationId
        {
            get
            {
                // An override set through OverrideApplicationId wins; otherwise the subclass
                // default applies.
                if (mApplicationIdOverridden)
                {
                    return mApplicationIdOverride;
                }
                else
                {
                    return ApplicationIdForDefiningType;
                }
            }
        }

        /// <summary>
        /// Subclasses override this to give a per-type default; the base returns 0.
        /// </summary>
        protected virtual int ApplicationIdForDefiningType
        {
            get
            {
                return 0;
            }
        }


        protected int mArchitectureIdOverride = 0;
        protected bool mArchitectureIdOverridden = false;

        public bool ArchitectureIdOverridden
        {
            get
            {
                return mArchitectureIdOverridden;
            }
        }

        /// <summary>
        /// Override the value for this instance's Architecture Id. 
        /// Instances of the java.le class do not have a default implementation.  
        /// This method overrides any default implementation.
        /// </summary>
        /// <param name="id">The Architecture Id to overwrite</param>
        public virtual void OverrideArchitectureId(int id)
        {
            mArchitectureIdOverridden = true;
            mArchitectureIdOverride = id;
        }

        /// <summary>
        /// Retrieve the id for the architectural layer within the application.
        /// Instances of the java.le class do not have a default implementation of this method.
        /// </summary>
        /// <returns>an integer the value 0</returns>
        public virtual int ArchitectureId
        {
            get
            {
                if (mArchitectureIdOverridden)
                {
                    return mArchitectureIdOverride;
                }
                else
                {
                    return ArchitectureIdForDefiningType;
                }
            }
        }

        /// <summary>
        /// Subclasses override this to give a per-type default architecture id; the base returns 0.
        /// </summary>
        protected virtual int ArchitectureIdForDefiningType
        {
            get
            {
                return 0;
            }
        }

        protected int mModuleIdOverride = 0;
        protected bool mModuleIdOverridden = false;

        public bool ModuleIdOverridden
        {
            get
            {
                return mModuleIdOverridden;
            }
        }

        /// <summary>
        /// Override the value for this instance's Module Id. 
        /// Instances of the java.le class do not have a default implementation.  
        /// This method overrides any default implementation.
        /// </summary>
        /// <param name="id">The Module Id to overwrite</param>
        public virtual void OverrideModuleId(int id)
        {
            mModuleIdOverridden = true;
            mModuleIdOverride = id;
        }

        /// <summary>
        /// Retrieve the id for the module within the architectural layer.  
        /// Instances of the java.le class do not have a default implementation of this method.
        /// </summary>
        /// <returns>an integer the value 0</returns>
        public virtual int ModuleId
        {
            get
            {
                if (mModuleIdOverridden)
                {
                    return mModuleIdOverride;
                }
                else
                {
                    return ModuleIdForDefiningType;
                }
            }
        }

        /// <summary>
        /// Subclasses override this to give a per-type default module id; the base returns 0.
        /// </summary>
        protected virtual int ModuleIdForDefiningType
        {
            get
            {
                return 0;
            }
        }


        protected int mErrorIdOverride = 0;
        protected bool mErrorIdOverridden = false;

        public bool ErrorIdOverridden
        {
            get
            {
                return mErrorIdOverridden;
            }
        }

        /// <summary>
        /// Override the value for this instance's Error Id. 
        /// Instances of the java.le class do not have a default implementation.  
        /// This method overrides any default implementation.
        /// </summary>
        /// <param name="id">The Error Id to overwrite</param>
        public virtual void OverrideErrorId(int id)
        {
            mErrorIdOverridden = true;
            mErrorIdOverride = id;
        }

        /// <summary>
        /// Retrieve the id for the error within the module.  
        /// Instances of the java.le class do not have a default implementation of this method.
        /// </summary>
        /// <returns>an integer the value 0</returns>
        public virtual int ErrorId
        {
            get
            {
                if (mErrorIdOverridden)
                {
                    return mErrorIdOverride;
                }
                else
                {
                    return ErrorIdForDefiningType;
                }
            }
        }

        /// <summary>
        /// Subclasses override this to give a per-type default error id; the base returns 0.
        /// </summary>
        protected virtual int ErrorIdForDefiningType
        {
            get
            {
                return 0;
            }
        }



        /// <summary>
        /// If this class or a subclass is part of the SpcfRemoteServices framework,
        /// calling this method will retrieve the original Exception stack trace as it occured on the server.
        /// If this class is not part of the SpcfRemoteServices framework, or if only the client was repsonisble
        /// for the error, this resulting string will be empty.
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static String GetStackTraceInfo(System.Exception t)
        {
            return SpcfPortabilityUtilNT.GetStackTraceInfo(t);
        }

        /// <summary>
        /// Retrieve any underlying cause of this exception.
        /// </summary>
        public virtual System.Exception InnerCause
        {
            get
            {
                return InnerException;
            }
        }

        /// <summary>
        /// Retrieve the original most underlying cause for this exception.
        /// </summary>
        public virtual System.Exception InnerMostCause
        {
            get
            {
                // Walks the chain to the deepest exception; with no inner exception this instance
                // itself is returned.
                System.Exception mostInner = this;
                while (mostInner.InnerException != null)
                {
                    mostInner = mostInner.InnerException;
                }
                return mostInner;
            }
        }

        /// <summary>
        /// Retrieve a string representation of the current stack trace information.
        /// </summary>
        public virtual String StackTraceInfo
        {
            get
            {
                return GetStackTraceInfo(this);
            }
        }

        /// <summary>
        /// Retrieve this exception's implementation.
        /// </summary>
        public virtual System.Exception Exception
        {
            get
            {
                return this;
            }
        }

        protected string mMessageOverride = null;

        protected bool mMessageOverridden = false;
        /// <summary>
        /// Override the implementation of this classes human-readable message/
        /// </summary>
        /// <param name="id"></param>
        public void OverrideMessage(string message)
        {
            // A null message can be set on purpose; the flag then makes Message return null
            // instead of the base text.
            mMessageOverride = message;
            mMessageOverridden = true;
        }
        
        /// <summary>
        /// retrieve this exception's human readable message.
        /// </summary>
        public override string Message
        {
            get
            {
                if (!mMessageOverridden)
                {
                    return base.Message;
                }
                else
                {
                    return mMessageOverride;
                }
            }
        }

        #region ISpcfIncident Members

        /// <summary>
        /// New instances start at Error priority until Priority is set.
        /// </summary>
        protected SpcfPriority mPriority = SpcfPriority.Error;
        /// <summary>
        /// Retrieve the priority for this application exception instance
        /// </summary>
        public SpcfPriority Priority
        {
            get
            {
                return mPriority;
            }
            set
            {
                mPriority = value;
            }
        }

        protected string mOperationalIdOverride = null;
        protected bool mOperationalIdOverridden = false;

        public bool OperationalIdOverridden
        {
            get
            {
                return mOperationalIdOverridden;
            }
        }
        /// <summary>
        /// Override the implementation of this classes human-readable message/
        /// </summary>
        /// <param name="id"></param>
        public virtual void OverrideOperationalId(string id)
        {
            mOperationalIdOverridden = true;
            mOperationalIdOverride = id;
        }

        /// <summary>
        /// Retrieve the operationalId for this exception instance
        /// </summary>
        public string OperationalId
        {
            get
            {
                if (!mOperationalIdOverridden)
                {
                    // Unless overridden, the id is computed fresh on each read from the current
                    // architecture, module and error ids, so later overrides of those change it.
                    return SpcfIncident.CalculateOperationalId(ArchitectureId, ModuleId, ErrorId);
                }
                else
                {
                    return mOperationalIdOverride;
                }
            }
        }

        /// <summary>
        /// Retrieve the instanceId for this exception instance
        /// </summary>

        protected string mInstanceId = Guid.NewGuid().ToString().ToUpper();
        /// <summary>
        /// The value is generated once per instance as an uppercase GUID string and survives
        /// serialization.
        /// </summary>
        public string InstanceId
        {
            get
            {
                return mInstanceId;
            }
        }

        #endregion

        /// <summary>
        /// Retrieve the exception code_: a composit of the application, architecture, module,
        /// and error components.
        /// </summary>
        public string ExceptionCode
        {
            get
            {
                return ApplicationId + "." + ArchitectureId + "." + ModuleId + "." + ErrorId;
            }
        }
    }
}
