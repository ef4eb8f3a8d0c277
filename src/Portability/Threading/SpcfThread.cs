/*
 * Defines an abstract thread wrapper created through SpcfFactory.Instance. Static operations such
 * as Sleep, CurrentThread and handler setup are forwarded to one shared instance created during
 * static initialization, which dispatches them to the protected hooks that subclasses implement.
 */
namespace Intuit.Jalrato.Foundations.Portability.Threading
{
	public abstract class SpcfThread
	{
		public SpcfThread()
		{
		}

		// static methods

		public static SpcfThread CreateInstance()
		{
			return SpcfFactory.Instance.CreateThread();
		}

		public static SpcfThread CreateInstance(ISpcfRunnable runnable)
		{
			return SpcfFactory.Instance.CreateThread(runnable);
		}

		/// <summary>
		/// Created during static initialization, so SpcfFactory.Instance must be usable before any
		/// static member of this class is first touched.
		/// </summary>
		private static SpcfThread sInstanceForStaticMethods =
			SpcfFactory.Instance.CreateThread();

		/// <summary>
		/// Passes default_only as true, whereas the UncaughtExceptionHandler setter passes false;
		/// the implementation decides what that flag changes.
		/// </summary>
		public static void InitializeUncaughtExceptionHandler(ISpcfThreadUncaughtExceptionHandler handler)
		{
			sInstanceForStaticMethods.DoSetUncaughtExceptionHandler(handler, true);
		}

		public static void Sleep(int timeOut)
		{
			sInstanceForStaticMethods.DoSleep(timeOut);
		}

		// members

		public static ISpcfThreadUncaughtExceptionHandler UncaughtExceptionHandler
		{
			set
			{
				sInstanceForStaticMethods.DoSetUncaughtExceptionHandler(value, false);
			}
		}

		public abstract string Name { get;  set;}

		public abstract SpcfThreadState ThreadState { get; }

		public abstract SpcfThreadPriority Priority { get; set; }

		public abstract bool Background { get; set; }

		public abstract long Id { get; }

		public static SpcfThread CurrentThread
		{
			get
			{
				return sInstanceForStaticMethods.CurrentThreadImpl;
			}
		}

		// methods

		protected abstract void DoSetUncaughtExceptionHandler(ISpcfThreadUncaughtExceptionHandler handler, bool default_only);

		public abstract void Start();

		public abstract void Start(ISpcfRunnable runnableObject);

		public abstract void Interrupt();

		public abstract bool Join();

		public abstract bool Join(int timeOut);

		protected abstract void DoSleep(int timeOut);

		protected abstract SpcfThread CurrentThreadImpl
		{
			get;
		}
	}
}
