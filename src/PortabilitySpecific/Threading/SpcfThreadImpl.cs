using System;
using System.Threading;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Threading;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Threading
{
	/// <summary>
	/// Runs an ISpcfRunnable on a System.Threading.Thread.
	/// </summary>
	/// <remarks>
	/// A thread made with a runnable has its system thread at once, in the Initialized state.
	/// A thread made without one gets its system thread from Start(ISpcfRunnable); until then
	/// name, priority and background flag are only remembered, and asking for its state, id,
	/// an interrupt or a join raises SpcfIllegalStateException.
	/// </remarks>
	public class SpcfThreadImpl : SpcfThread
	{
		/// <summary>
		/// The handler for exceptions escaping a runnable on any SpcfThread, shared by the process.
		/// </summary>
		private static ISpcfThreadUncaughtExceptionHandler sDefaultHandler = null;

		/// <summary>
		/// The SpcfThread running on the current system thread, made on first request for
		/// threads that were not started through this class.
		/// </summary>
		[ThreadStatic]
		private static SpcfThreadImpl sCurrentThread;

		private Thread mThread = null;
		private ISpcfRunnable mRunnable = null;
		private ISpcfThreadUncaughtExceptionHandler mHandler = null;
		private String mName = null;
		private SpcfThreadPriority mPriority = SpcfThreadPriority.Normal;
		private bool mBackground = false;

		/// <summary>
		/// Makes a thread without a system thread. This form is created while SpcfThread's
		/// statics are initialized, so it touches none of them.
		/// </summary>
		public SpcfThreadImpl()
		{
		}

		/// <summary>
		/// Makes an unstarted thread that runs the runnable once started.
		/// </summary>
		public SpcfThreadImpl(ISpcfRunnable runnableObject)
		{
			SpcfParamValidator.CheckIsNotNull(runnableObject, "runnableObject");
			mRunnable = runnableObject;
			mThread = CreateSystemThread();
		}

		/// <summary>
		/// Wraps a system thread that already runs, such as the main thread.
		/// </summary>
		private SpcfThreadImpl(Thread thread)
		{
			mThread = thread;
			mName = thread.Name;
		}

		#region Properties

		public override String Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
				// A system thread can be named only once; later names are kept here only.
				if (mThread != null && mThread.Name == null)
				{
					mThread.Name = value;
				}
			}
		}

		public override SpcfThreadState ThreadState
		{
			get
			{
				System.Threading.ThreadState state = GetSystemThread().ThreadState;
				if ((state & System.Threading.ThreadState.Unstarted) != 0)
				{
					return SpcfThreadState.Initialized;
				}
				if ((state & (System.Threading.ThreadState.Stopped | System.Threading.ThreadState.Aborted)) != 0)
				{
					return SpcfThreadState.Terminated;
				}
				if ((state & (System.Threading.ThreadState.WaitSleepJoin | System.Threading.ThreadState.Suspended)) != 0)
				{
					return SpcfThreadState.Waiting;
				}
				return SpcfThreadState.Running;
			}
		}

		public override SpcfThreadPriority Priority
		{
			get
			{
				if (IsSystemThreadUsable())
				{
					return (SpcfThreadPriority)(int)mThread.Priority;
				}
				return mPriority;
			}
			set
			{
				mPriority = value;
				// On Mono, setting the priority of a finished thread aborts the process, so a
				// finished thread only keeps the value here.
				if (IsSystemThreadUsable())
				{
					mThread.Priority = (ThreadPriority)(int)value;
				}
			}
		}

		public override bool Background
		{
			get
			{
				if (IsSystemThreadUsable())
				{
					return mThread.IsBackground;
				}
				return mBackground;
			}
			set
			{
				mBackground = value;
				if (IsSystemThreadUsable())
				{
					mThread.IsBackground = value;
				}
			}
		}

		public override long Id
		{
			get
			{
				return GetSystemThread().ManagedThreadId;
			}
		}

		protected override SpcfThread CurrentThreadImpl
		{
			get
			{
				if (sCurrentThread == null)
				{
					sCurrentThread = new SpcfThreadImpl(Thread.CurrentThread);
				}
				return sCurrentThread;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// With defaultOnly the handler becomes the process-wide default; otherwise it is also
		/// set for this thread, where it takes precedence over the default.
		/// </summary>
		protected override void DoSetUncaughtExceptionHandler(ISpcfThreadUncaughtExceptionHandler handler, bool default_only)
		{
			sDefaultHandler = handler;
			if (!default_only)
			{
				mHandler = handler;
			}
		}

		public override void Start()
		{
			Thread thread = GetSystemThread();
			if ((thread.ThreadState & System.Threading.ThreadState.Unstarted) == 0)
			{
				// A thread runs only once, as in Java.
				throw ThreadError(SpcfPortabilityErrorEnum.ThreadStateError, null);
			}
			thread.Start();
		}

		public override void Start(ISpcfRunnable runnableObject)
		{
			SpcfParamValidator.CheckIsNotNull(runnableObject, "runnableObject");
			if (mThread != null && (mThread.ThreadState & System.Threading.ThreadState.Unstarted) == 0)
			{
				throw ThreadError(SpcfPortabilityErrorEnum.ThreadStateError, null);
			}
			mRunnable = runnableObject;
			mThread = CreateSystemThread();
			mThread.Start();
		}

		public override void Interrupt()
		{
			GetSystemThread().Interrupt();
		}

		public override bool Join()
		{
			return Join(Timeout.Infinite);
		}

		/// <summary>
		/// Returns true when the thread has ended within timeOut milliseconds.
		/// </summary>
		public override bool Join(int timeOut)
		{
			Thread thread = GetSystemThread();
			try
			{
				return thread.Join(timeOut);
			}
			catch (ThreadStateException e)
			{
				// Joining a thread that was never started.
				throw ThreadError(SpcfPortabilityErrorEnum.ThreadStateError, e);
			}
			catch (ThreadInterruptedException e)
			{
				throw ThreadError(SpcfPortabilityErrorEnum.ThreadInterruptedError, e);
			}
		}

		protected override void DoSleep(int timeOut)
		{
			try
			{
				Thread.Sleep(timeOut);
			}
			catch (ThreadInterruptedException e)
			{
				throw ThreadError(SpcfPortabilityErrorEnum.ThreadInterruptedError, e);
			}
		}

		#endregion Methods

		#region Private methods

		/// <summary>
		/// Makes the system thread for the runnable, with the name, priority and background
		/// flag set so far.
		/// </summary>
		private Thread CreateSystemThread()
		{
			Thread thread = new Thread(new ThreadStart(RunRunnable));
			if (mName != null)
			{
				thread.Name = mName;
			}
			thread.Priority = (ThreadPriority)(int)mPriority;
			thread.IsBackground = mBackground;
			return thread;
		}

		/// <summary>
		/// Runs on the system thread. An exception escaping the runnable goes to the handler
		/// (or, with none, to the error output, as Java does); the thread then ends and the
		/// process goes on.
		/// </summary>
		private void RunRunnable()
		{
			sCurrentThread = this;
			try
			{
				mRunnable.Run();
			}
			catch (Exception e)
			{
				ISpcfThreadUncaughtExceptionHandler handler = (mHandler != null) ? mHandler : sDefaultHandler;
				if (handler != null)
				{
					handler.UncaughtException(this, e);
				}
				else
				{
					Console.Error.WriteLine("Exception in thread \"" + mName + "\" " + e);
				}
			}
		}

		/// <summary>
		/// The misuse exception, with the thread error's id, its default message and the cause if
		/// any.
		/// </summary>
		private static SpcfIllegalStateException ThreadError(SpcfPortabilityErrorEnum error, Exception cause)
		{
			string message = SpcfPortabilityModuleException.GetDefaultMessage(error.Id);
			SpcfIllegalStateException exception = (cause == null) ? new SpcfIllegalStateException(message) : new SpcfIllegalStateException(message, cause);
			exception.OverrideErrorId(error.Id);
			return exception;
		}

		private Thread GetSystemThread()
		{
			if (mThread == null)
			{
				throw ThreadError(SpcfPortabilityErrorEnum.ThreadStateError, null);
			}
			return mThread;
		}

		/// <summary>
		/// True when there is a system thread that has not finished.
		/// </summary>
		private bool IsSystemThreadUsable()
		{
			return mThread != null
				&& (mThread.ThreadState & (System.Threading.ThreadState.Stopped | System.Threading.ThreadState.Aborted)) == 0;
		}

		#endregion Private methods
	}
}
