/*
 * Runs handler work on one long-lived worker thread. Start wakes the worker for one pass that
 * raises ThreadExecute and then ThreadDone. Abort interrupts a running pass, which raises
 * ThreadAborted, and the abort is then cancelled so the worker waits again. Dispose ends the loop
 * once the current pass is over.
 */
using System;
using System.Threading;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
	public class ThreadRunner : IDisposable
	{
		private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(ThreadRunner));

		private AutoResetEvent m_StartEvent = new AutoResetEvent(false);
		private ManualResetEvent m_ExitEvent = new ManualResetEvent(false);

		public ThreadRunner()
		{
			m_WorkerThread = new Thread(OnThreadStart);
			m_WorkerThread.Start();
		}

		#region Events

		public event EventHandler ThreadExecute;
		public event EventHandler ThreadDone;
		public event EventHandler ThreadAborted;

		#endregion

		#region Private methods

		/// <summary>
		/// Runs the worker loop again when an abort lands outside a pass, between the running check
		/// in Abort and the worker's wait for the next Start.
		/// </summary>
		private void OnThreadStart()
		{
			while (true)
			{
				try
				{
					OnExecute();
					return;
				}
				catch (ThreadAbortException)
				{
					m_Running = false;
					Thread.ResetAbort();
				}
			}
		}

		private void OnExecute()
		{
			WaitHandle[] waitHandles = new WaitHandle[] { m_ExitEvent, m_StartEvent };

			// The exit event sits at index 0, so a result of 0 ends the loop; if both events are
			// set, the lower index wins and the worker exits.
			while (WaitHandle.WaitAny(waitHandles) > 0)
			{
				m_Running = true;

				try
				{
					try
					{
						if (ThreadExecute != null)
						{
							ThreadExecute(this, EventArgs.Empty);
						}

						if (ThreadDone != null)
						{
							ThreadDone(this, EventArgs.Empty);
						}
					}
					catch (ThreadAbortException)
					{
						m_Log.Info("Thread aborted!");

						try
						{
							if (ThreadAborted != null)
							{
								ThreadAborted(this, EventArgs.Empty);
							}
						}
						catch (Exception)
						{
						}

						// Cancels the abort so the worker stays alive and waits for the next
						// Start; ThreadAborted handler errors are swallowed so this line is still
						// reached.
						Thread.ResetAbort();
					}
					catch (Exception x)
					{
						m_Log.Error("Error while executing method in thread.", x);
					}
				}
				finally
				{
					m_Running = false;
				}
			}
		}

		#endregion

		#region Public methods

		private Thread m_WorkerThread;
		private bool m_Running;

		public void Start()
		{
			if (m_Running)
				return;

			m_Log.Debug("Start");

			m_StartEvent.Set();
		}

		public void Abort()
		{
			if (!m_Running)
				return;

			m_Log.Debug("Abort");

			// The worker is aborted only when the calling thread's state is exactly Background;
			// otherwise the call does nothing.
			if (Thread.CurrentThread.ThreadState == ThreadState.Background)
			{
				m_WorkerThread.Abort();
			}
		}

		protected virtual void Dispose()
		{
			m_Log.Debug("Dispose");

			m_ExitEvent.Set();
		}

		void IDisposable.Dispose()
		{
			Dispose();
		}

		#endregion

		public bool IsRunning
		{
			get { return m_Running; }
		}
	}
}
