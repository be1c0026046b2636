/*
 * Lets managed code subscribe to the begin-move, move and finish-move notifications of a COM
 * object that acts as a connection-point container. The constructor only keeps a weak reference to
 * the container. The first add_ call runs Init, which finds the connection point and creates the
 * helper list. Each add_ then advises one new sink helper that carries a single handler and
 * records its cookie. The matching remove_ finds that helper by delegate equality and unadvises it
 * by cookie. Once the last helper is gone it releases the connection point, so a later add_ starts
 * again with Init.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;


namespace ESRI.ArcGIS.Editor
{
	internal sealed partial class IEditToolEvents_EventProvider: IEditToolEvents_Event, IDisposable
	{
		/// <summary>
		/// Held weakly, so this provider does not keep the COM container alive; the container must
		/// still be alive when Init runs.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// One sink helper per subscribed handler, across all three events; null until the first
		/// add_ and again after the last remove_.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Non-null exactly when the list above is non-null; add_ tests this field and remove_
		/// tests the list to tell whether Init has run.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			// Real initialization of EventSink occurs only on the first time 
			// a user registers for an event
			// This function performs that initialization

			IConnectionPoint tmp = null;
			// Interface identifier of the outgoing event interface, given as its 16 raw bytes;
			// FindConnectionPoint returns the point for that interface only.
			Guid tmpGUID = new Guid(new byte[] { 122, 187, 201, 32, 53, 32, 84, 68, 161, 123, 168, 18, 182, 228, 0, 182 });
			((IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpGUID, out tmp);
			this.m_ConnectionPoint = ((IConnectionPoint)(tmp));
			this.m_aEventSinkHelpers = new ArrayList();
		}

		
		public void add_OnBeginMove(IEditToolEvents_OnBeginMoveEventHandler A_1)
		{
			lock (this)
			{
				if( this.m_ConnectionPoint == null)
					Init();
			
				IEditToolEvents_SinkHelper tmp;
				int tmpCookie;
				tmp = new IEditToolEvents_SinkHelper();
				tmpCookie = 0;
				// Advise runs before the handler is stored on the helper and returns the cookie
				// that remove_OnBeginMove later passes to Unadvise.
				this.m_ConnectionPoint.Advise(tmp, out tmpCookie);
				tmp.m_dwCookie = tmpCookie;
				tmp.m_OnBeginMoveDelegate = A_1;
				this.m_aEventSinkHelpers.Add(tmp);
			}

		}

		public void remove_OnBeginMove(IEditToolEvents_OnBeginMoveEventHandler A_1)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers == null) return;
				int tmpCount  = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < tmpCount; i++)
				{
					IEditToolEvents_SinkHelper tmpHelper  = (IEditToolEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					// Matches by delegate equality and removes only the first match, so a handler
					// added twice needs two remove_ calls; a handler that was never added leaves
					// everything unchanged.
					if ((tmpHelper.m_OnBeginMoveDelegate != null) && tmpHelper.m_OnBeginMoveDelegate.Equals(A_1))
					{
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(tmpHelper.m_dwCookie);
						// tmpCount was read before RemoveAt, so a value of 1 means the list is now
						// empty; e.g. with one OnMove and one OnBeginMove handler subscribed,
						// removing either keeps the connection point and removing the other
						// releases it.
						if (tmpCount <= 1)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						// Leaving at once means the indexes shifted by RemoveAt and the stale
						// tmpCount are never used.
						break;
					}
				}
			}

		}
		
		public void add_OnMove(IEditToolEvents_OnMoveEventHandler A_1)
		{
			lock (this)
			{
				if( this.m_ConnectionPoint == null)
					Init();
			
				IEditToolEvents_SinkHelper tmp;
				int tmpCookie;
				tmp = new IEditToolEvents_SinkHelper();
				tmpCookie = 0;
				this.m_ConnectionPoint.Advise(tmp, out tmpCookie);
				tmp.m_dwCookie = tmpCookie;
				tmp.m_OnMoveDelegate = A_1;
				this.m_aEventSinkHelpers.Add(tmp);
			}

		}

		public void remove_OnMove(IEditToolEvents_OnMoveEventHandler A_1)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers == null) return;
				int tmpCount  = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < tmpCount; i++)
				{
					IEditToolEvents_SinkHelper tmpHelper  = (IEditToolEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if ((tmpHelper.m_OnMoveDelegate != null) && tmpHelper.m_OnMoveDelegate.Equals(A_1))
					{
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(tmpHelper.m_dwCookie);
						if (tmpCount <= 1)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}

		}
		
		public void add_OnFinishMove(IEditToolEvents_OnFinishMoveEventHandler A_1)
		{
			lock (this)
			{
				if( this.m_ConnectionPoint == null)
					Init();
			
				IEditToolEvents_SinkHelper tmp;
				int tmpCookie;
				tmp = new IEditToolEvents_SinkHelper();
				tmpCookie = 0;
				this.m_ConnectionPoint.Advise(tmp, out tmpCookie);
				tmp.m_dwCookie = tmpCookie;
				tmp.m_OnFinishMoveDelegate = A_1;
				this.m_aEventSinkHelpers.Add(tmp);
			}

		}

		public void remove_OnFinishMove(IEditToolEvents_OnFinishMoveEventHandler A_1)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers == null) return;
				int tmpCount  = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < tmpCount; i++)
				{
					IEditToolEvents_SinkHelper tmpHelper  = (IEditToolEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if ((tmpHelper.m_OnFinishMoveDelegate != null) && tmpHelper.m_OnFinishMoveDelegate.Equals(A_1))
					{
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(tmpHelper.m_dwCookie);
						if (tmpCount <= 1)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}

		}
		

		// constructor
		public IEditToolEvents_EventProvider(Object A_1)
		{
			// Point weak reference to our connection point
			this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)A_1, false);

		}


		// Implement IDisposable to give clients a way to force unsubscription
		public void Dispose()
		{
			// Runs the finalizer body directly, then suppresses it so the garbage collector does
			// not run it a second time.
			this.Finalize();
			GC.SuppressFinalize(this);

		}
	}
}
