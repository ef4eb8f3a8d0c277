/*
 * Defines the exception thrown when creating an instance of a class fails, tagged with the
 * ClassCreateInstance error category. Every constructor forwards to
 * SpcfPortabilityModuleException. The overloads without a message use a default text that the
 * static constructor looks up once per type. The overloads taking three ints also pass
 * application, architecture and module ids to the base. Serialization relies on the base state
 * alone, since the class adds no instance fields.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// A runtime exception when a create instance of a class fails.
	/// </summary>
	[Serializable]
	public class SpcfClassCreateInstanceException:SpcfPortabilityModuleException
	{
		/// <summary>
		/// Overrides the base's protected category, so this type reports ClassCreateInstance no
		/// matter which constructor built it.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.ClassCreateInstance; 
			}
		}
		private const long serialVersionUID = 3200597002484437327L;

		public SpcfClassCreateInstanceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
             base.GetObjectData(info, context);
        }
		
		static private string sMessage;
		
		/// <summary>
		/// Runs before the first instance is created, so the parameterless and id-only constructors
		/// never hand an unset sMessage to the base.
		/// </summary>
		static SpcfClassCreateInstanceException()
		{
			sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.ClassCreateInstance.Id);
		}
		
		public SpcfClassCreateInstanceException():base(sMessage)
		{
		}
		
		public SpcfClassCreateInstanceException(System.String message):base(message)
		{
		}
		
		public SpcfClassCreateInstanceException(System.String message, System.Exception e):base(message, e)
		{
		}
		
		public SpcfClassCreateInstanceException(System.Exception e):base(e)
		{
		}
		
		public SpcfClassCreateInstanceException(int applicationId, int architectureId, int moduleId):base(sMessage, applicationId, architectureId, moduleId)
		{
		}
		
		public SpcfClassCreateInstanceException(System.String message, int applicationId, int architectureId, int moduleId):base(message, applicationId, architectureId, moduleId)
		{
		}
		
		public SpcfClassCreateInstanceException(System.String message, System.Exception e, int applicationId, int architectureId, int moduleId):base(message, e, applicationId, architectureId, moduleId)
		{
		}
		
		public SpcfClassCreateInstanceException(System.Exception e, int applicationId, int architectureId, int moduleId):base(e, applicationId, architectureId, moduleId)
		{
		}
	}
}
