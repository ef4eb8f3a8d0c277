/*
 * Runs small runnables on SpcfThread to check starting, joining, state, interruption and the
 * uncaught-exception handler. Summer records the thread it ran on and sums 1 up to its limit,
 * first spinning while Stop is false so a test can observe the thread while it runs. The handler
 * is a static setting, so the test that installs it clears it afterwards.
 */
using System;
using System.Threading;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Threading;
using Xunit;

namespace Portability.Tests
{
	public class ThreadTests
	{
		private class Summer : ISpcfRunnable
		{
			private readonly int mTo;
			public long Result;
			public SpcfThread RanOn;
			/// <summary>
			/// Defaults to true so Run sums at once; a test sets it false to hold the thread inside
			/// Run until it flips it back.
			/// </summary>
			public volatile bool Stop = true;
			public Summer(int to) { mTo = to; }
			public void Run()
			{
				RanOn = SpcfThread.CurrentThread;
				while (!Stop) { Thread.SpinWait(100); }
				for (int i = 1; i <= mTo; i++) Result += i;
			}
		}

		private class Sleeper : ISpcfRunnable
		{
			public Exception Caught;
			public void Run()
			{
				try { SpcfThread.Sleep(30000); }
				catch (Exception e) { Caught = e; }
			}
		}

		private class Failing : ISpcfRunnable
		{
			public void Run() { throw new InvalidOperationException("boom"); }
		}

		private class Handler : ISpcfThreadUncaughtExceptionHandler
		{
			public SpcfThread Thread;
			public Exception Exception;
			public void UncaughtException(SpcfThread thread, Exception e) { Thread = thread; Exception = e; }
		}

		[Fact]
		public void TwoRunnablesRunAndAreJoined()
		{
			Summer a = new Summer(100);
			Summer b = new Summer(1000);
			SpcfThread ta = SpcfThread.CreateInstance(a);
			SpcfThread tb = SpcfFactory.Instance.CreateThread();
			// A thread created without a runnable has no state yet, so reading ThreadState before
			// Start throws.
			Assert.Throws<SpcfIllegalStateException>(() => tb.ThreadState);
			ta.Start();
			tb.Start(b);
			Assert.True(ta.Join());
			Assert.True(tb.Join(10000));
			// 1 to 100 sums to 5050 and 1 to 1000 to 500500; RanOn shows that CurrentThread inside
			// Run returns the same wrapper that started it.
			Assert.Equal(5050, a.Result);
			Assert.Equal(500500, b.Result);
			Assert.Same(ta, a.RanOn);
			Assert.NotEqual(ta.Id, tb.Id);
			// Starting a thread a second time throws an illegal-state exception with error id
			// 1029.
			Assert.Equal(1029, Assert.Throws<SpcfIllegalStateException>(() => ta.Start()).ErrorId);
		}

		[Fact]
		public void ThreadPropertiesAndStateFollowTheThread()
		{
			Summer work = new Summer(10) { Stop = false };
			SpcfThread t = SpcfThread.CreateInstance(work);
			t.Name = "worker";
			t.Priority = SpcfThreadPriority.BelowNormal;
			t.Background = true;
			Assert.Equal(SpcfThreadState.Initialized, t.ThreadState);
			t.Start();
			// Running can be asserted here without a race because work spins until Stop is set
			// true.
			Assert.Equal(SpcfThreadState.Running, t.ThreadState);
			Assert.Equal(SpcfThreadPriority.BelowNormal, t.Priority);
			work.Stop = true;
			Assert.True(t.Join(10000));
			Assert.Equal(SpcfThreadState.Terminated, t.ThreadState);
			// Priority can still be set after the thread has ended and reads back the new value.
			t.Priority = SpcfThreadPriority.Highest;
			Assert.Equal(SpcfThreadPriority.Highest, t.Priority);
			Assert.NotSame(t, SpcfThread.CurrentThread);
		}

		[Fact]
		public void SleepingThreadIsInterrupted()
		{
			Sleeper sleeper = new Sleeper();
			SpcfThread t = SpcfThread.CreateInstance(sleeper);
			t.Start();
			// Polls until the sleeper is really inside Sleep before interrupting, so the interrupt
			// lands there; it surfaces inside Run as an illegal-state exception with error id
			// 1030.
			while (t.ThreadState != SpcfThreadState.Waiting) { Thread.Sleep(5); }
			t.Interrupt();
			Assert.True(t.Join(10000));
			Assert.Equal(1030, Assert.IsType<SpcfIllegalStateException>(sleeper.Caught).ErrorId);
		}

		[Fact]
		public void ExceptionEscapingRunReachesTheHandler()
		{
			Handler handler = new Handler();
			SpcfThread.InitializeUncaughtExceptionHandler(handler);
			try
			{
				SpcfThread t = SpcfThread.CreateInstance(new Failing());
				t.Start();
				Assert.True(t.Join(10000));
				Assert.Same(t, handler.Thread);
				Assert.Equal("boom", handler.Exception.Message);
			}
			finally
			{
				// Clears the shared handler even when an assertion fails, so later tests run
				// without it.
				SpcfThread.UncaughtExceptionHandler = null;
			}
		}
	}
}
