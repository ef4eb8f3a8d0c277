/*
 * Carries an exception plus a four-part numeric code (application, architecture, module, error),
 * an operational ID, a priority and a per-instance ID, and lets each part be overridden after
 * construction. Each numeric part pairs an override flag with an override value. Its getter
 * returns the override once the flag is set, and otherwise falls back to a virtual ForDefiningType
 * property that subclasses can replace and that returns 0 here. ExceptionCode and OperationalId
 * are computed on every read from those getters, so later overrides change them. Serialization
 * writes every flag, override, the priority and the instance ID under fixed keys, and the
 * deserializing constructor reads the same keys back.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

using Intuit.Jalrato.Foundations.Portability;


namespace Intuit.Jalrato.Foundations.Portability
{
[System.Serializable]
public class SpcfException : System.Exception, ISpcfException, ISpcfIncident
{
	/// <summary>
	/// Field initializers run before this body, so mInstanceId briefly holds a fresh GUID until the
	/// stored value replaces it; a deserialized exception therefore keeps the instance ID it was
	/// saved with. Every key read here must have been written by GetObjectData, or the matching
	/// SerializationInfo getter throws.
	/// </summary>
	public SpcfException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	: base(info, context)
	{
		mApplicationIdOverride = info.GetInt32("mApplicationIdOverride");
		mArchitectureIdOverride = info.GetInt32("mArchitectureIdOverride");
		mErrorIdOverride = info.GetInt32("mErrorIdOverride");
		mModuleIdOverride = info.GetInt32("mModuleIdOverride");
		mOperationalIdOverride = info.GetString("mOperationalIdOverride");
		mMessageOverride = info.GetString("mMessageOverride");
		mMessageOverridden = info.GetBoolean("mMessageOverridden");
		mApplicationIdOverridden = info.GetBoolean("mApplicationIdOverridden");
		mArchitectureIdOverridden = info.GetBoolean("mArchitectureIdOverridden");
		mErrorIdOverridden = info.GetBoolean("mErrorIdOverridden");
		mModuleIdOverridden = info.GetBoolean("mModuleIdOverridden");
		mOperationalIdOverridden = info.GetBoolean("mOperationalIdOverridden");
		// Priority travels as text, so SpcfPriority.Parse must accept whatever
		// SpcfPriority.ToString produces.
		mPriority = SpcfPriority.Parse(info.GetString("mPriority"));
		mInstanceId = info.GetString("mInstanceId");
	}

	/// <summary>
	/// Key names must match those read by the deserializing constructor exactly; a field added to
	/// the class needs an entry in both places or its value is lost on a round trip. The base call
	/// then stores the standard exception state such as message and inner exception.
	/// </summary>
	public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		info.AddValue("mApplicationIdOverride", mApplicationIdOverride);
		info.AddValue("mArchitectureIdOverride", mArchitectureIdOverride);
		info.AddValue("mErrorIdOverride", mErrorIdOverride);
		info.AddValue("mModuleIdOverride", mModuleIdOverride);
		info.AddValue("mOperationalIdOverride", mOperationalIdOverride);
		info.AddValue("mMessageOverride", mMessageOverride);
		info.AddValue("mPriority", mPriority.ToString());
		info.AddValue("mApplicationIdOverridden", mApplicationIdOverridden);
		info.AddValue("mArchitectureIdOverridden", mArchitectureIdOverridden);
		info.AddValue("mErrorIdOverridden", mErrorIdOverridden);
		info.AddValue("mModuleIdOverridden", mModuleIdOverridden);
		info.AddValue("mMessageOverridden", mMessageOverridden);
		info.AddValue("mOperationalIdOverridden", mOperationalIdOverridden);
		info.AddValue("mInstanceId", mInstanceId);
		base.GetObjectData(info, context);
	}

	public SpcfException()
		: base()
	{
	}

	public SpcfException(string message)
		: base(message)
	{
	}

	public SpcfException(string message, System.Exception e)
		: base(message, e)
	{
	}
	/// <summary>
	/// With a null message, base.Message supplies the runtime's default exception text, not the
	/// inner exception's message.
	/// </summary>
	public SpcfException(System.Exception e)
		: base(null, e)
	{

	}

	/// <summary>
	/// Zero arguments are not recorded as overrides, so the matching getters keep using the
	/// defining type's default.
	/// </summary>
	public SpcfException(int applicationId, int architectureId, int moduleId)
		: base()
	{
		SetExceptionCode(applicationId, architectureId, moduleId);
	}

	public SpcfException(string message, int applicationId, int architectureId, int moduleId)
		: base(message)
	{
		SetExceptionCode(applicationId, architectureId, moduleId);
	}

	public SpcfException(string message, System.Exception e, int applicationId, int architectureId, int moduleId)
		: base(message, e)
	{
		SetExceptionCode(applicationId, architectureId, moduleId);
	}
	public SpcfException(System.Exception e, int applicationId, int architectureId, int moduleId)
		: base(null, e)
	{
		SetExceptionCode(applicationId, architectureId, moduleId);
	}

	#region AppArcModErr meta-data
	/// <summary>
	/// A zero means leave this part alone rather than set it to zero. For example, (12, 0, 3)
	/// overrides application 12 and module 3 and leaves ArchitectureId reading
	/// ArchitectureIdForDefiningType. The error part is never touched here. A later call with
	/// nonzero values replaces earlier overrides, but a later zero does not clear one.
	/// </summary>
	protected void SetExceptionCode(int applicationId, int architectureId, int moduleId)
	{
		if (applicationId != 0)
		{
			OverrideApplicationId(applicationId);
		}
		if (architectureId != 0)
		{
			OverrideArchitectureId(architectureId);
		}
		if (moduleId != 0)
		{
			OverrideModuleId(moduleId);
		}
	}

	#region mApplicationId
	protected bool mApplicationIdOverridden = false;
	public bool ApplicationIdOverridden
	{
		get
		{
			return mApplicationIdOverridden;
		}
	}
	/// <summary>
	/// Setting the flag, even with id 0, makes the override win over ApplicationIdForDefiningType,
	/// and nothing here clears the flag again.
	/// </summary>
	public virtual void OverrideApplicationId(int id)
	{
		mApplicationIdOverridden = true;
		mApplicationIdOverride = id;
	}
	protected int mApplicationIdOverride = 0;
	public virtual int ApplicationId
	{
		get
		{
			if(mApplicationIdOverridden)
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
	/// Subclasses override this to give a type-wide default; it is consulted only while no override
	/// has been made.
	/// </summary>
	protected virtual int ApplicationIdForDefiningType
	{
		get
		{
			return 0;
		}
	}
#endregion

	#region mArchitectureId
	protected bool mArchitectureIdOverridden = false;
	public bool ArchitectureIdOverridden
	{
		get
		{
			return mArchitectureIdOverridden;
		}
	}
	public virtual void OverrideArchitectureId(int id)
	{
		mArchitectureIdOverridden = true;
		mArchitectureIdOverride = id;
	}
	protected int mArchitectureIdOverride = 0;
	public virtual int ArchitectureId
	{
		get
		{
			if(mArchitectureIdOverridden)
			{
				return mArchitectureIdOverride;
			}
			else
			{
				return ArchitectureIdForDefiningType;
			}
		}
	}
	protected virtual int ArchitectureIdForDefiningType
	{
		get
		{
			return 0;
		}
	}
#endregion

	#region mModuleId
	protected bool mModuleIdOverridden = false;
	public bool ModuleIdOverridden
	{
		get
		{
			return mModuleIdOverridden;
		}
	}
	public virtual void OverrideModuleId(int id)
	{
		mModuleIdOverridden = true;
		mModuleIdOverride = id;
	}
	protected int mModuleIdOverride = 0;
	public virtual int ModuleId
	{
		get
		{
			if(mModuleIdOverridden)
			{
				return mModuleIdOverride;
			}
			else
			{
				return ModuleIdForDefiningType;
			}
		}
	}
	protected virtual int ModuleIdForDefiningType
	{
		get
		{
			return 0;
		}
	}
#endregion

	#region mErrorId
	protected bool mErrorIdOverridden = false;
	public bool ErrorIdOverridden
	{
		get
		{
			return mErrorIdOverridden;
		}
	}
	/// <summary>
	/// Among the shown code, this is the only path that sets the error part, since SetExceptionCode
	/// and the constructors cover just the other three.
	/// </summary>
	public virtual void OverrideErrorId(int id)
	{
		mErrorIdOverridden = true;
		mErrorIdOverride = id;
	}
	protected int mErrorIdOverride = 0;
	public virtual int ErrorId
	{
		get
		{
			if(mErrorIdOverridden)
			{
				return mErrorIdOverride;
			}
			else
			{
				return ErrorIdForDefiningType;
			}
		}
	}
	protected virtual int ErrorIdForDefiningType
	{
		get
		{
			return 0;
		}
	}
	#endregion
	#endregion


	/// <summary>
	/// Formatting is left entirely to SpcfPortabilityUtilNT; StackTraceInfo calls this with the
	/// current instance.
	/// </summary>
	public static string GetStackTraceInfo(System.Exception t)
	{
		return SpcfPortabilityUtilNT.GetStackTraceInfo(t);
	}

	public virtual System.Exception InnerCause
	{
		get
		{
			return InnerException;
		}
	}
	/// <summary>
	/// Follows InnerException links until one has none. It returns this instance when there is no
	/// inner exception, and for a chain A to B to C it returns C.
	/// </summary>
	public virtual System.Exception InnerMostCause
	{
		get
		{
			System.Exception c = this;
			while(c.InnerException != null)
				c = c.InnerException;
			return c;
		}
	}
	public virtual string StackTraceInfo
	{
		get
		{
			return GetStackTraceInfo(this);
		}
	}

	public virtual System.Exception Exception
	{
		get
		{
			return this;
		}
	}

	/// <summary>
	/// Once called, Message returns the given text even if it is null, hiding the constructor's
	/// message; nothing resets the flag.
	/// </summary>
	public void OverrideMessage(string message)
	{
		mMessageOverride = message;
		mMessageOverridden = true;
	}
	protected string mMessageOverride = null;
	protected bool mMessageOverridden = false;
	public override string Message
	{
		get
		{
			if(!mMessageOverridden)
			{
				return base.Message;
			}
			else
			{
				return mMessageOverride;
			}
		}
		
	}
	
	/// <summary>
	/// Defaults to Error and, unlike the code parts, is replaced directly through Priority with no
	/// overridden flag.
	/// </summary>
	protected SpcfPriority mPriority = SpcfPriority.Error;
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

	#region mOperationalId
	protected bool mOperationalIdOverridden = false;
	public bool OperationalIdOverridden
	{
		get
		{
			return mOperationalIdOverridden;
		}
	}
	public virtual void OverrideOperationalId(string id)
	{
		mOperationalIdOverridden = true;
		mOperationalIdOverride = id;
	}
	protected string mOperationalIdOverride = null;
	/// <summary>
	/// Without an override this is recomputed on each read from ArchitectureId, ModuleId and
	/// ErrorId; ApplicationId takes no part.
	/// </summary>
	public string OperationalId
	{
		get
		{
			if(!mOperationalIdOverridden)
			{
				return SpcfIncident.CalculateOperationalId(ArchitectureId, ModuleId, ErrorId);
			}
			else
			{
				return mOperationalIdOverride;
			}
		}
	}

	#endregion

	#region mInstanceId
	/// <summary>
	/// Generated once per object as an upper-case GUID string, so two exceptions built with
	/// identical arguments still differ here.
	/// </summary>
	protected string mInstanceId = System.Guid.NewGuid().ToString().ToUpper();
	public string InstanceId
	{
		get
		{
			return mInstanceId;
		}
	}
	#endregion

	#region mExceptionCode
	public string ExceptionCode
	{
		get
		{
			// Joins the four current getter values with dots. With only application 12 and module
			// 3 overridden and the defaults left at 0, this yields 12.0.3.0.
			return ApplicationId+"."+ArchitectureId+"."+ModuleId+"."+ErrorId;
		}
	}
	#endregion


}
}
