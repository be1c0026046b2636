/*
 * Lets managed code subscribe to four notifications of a COM connection-point container: selection
 * changed, activate, deactivate and position changed. Each add_ call creates its own sink helper
 * with only one of the four delegate fields set, advises it and records the cookie. One handler
 * therefore maps to one advised helper, even though all four events share the same helper type.
 * When the container calls a method on a helper, the helper invokes that method's delegate if it
 * is set and does nothing otherwise. Removal searches the single shared list by the delegate field
 * for its event. It releases the connection point only when the last helper of any kind is
 * removed.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;


namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// Summary description for IAttributeWindowEvents.
	/// </summary>
	[TypeLibType(((TypeLibTypeFlags)(TypeLibTypeFlags.FHidden)))]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IAttributeWindowEvents_SinkHelper : IAttributeWindowEvents
	{
		/// <summary>
		/// Each helper has at most one of these four delegates set, by whichever add_ created it;
		/// the other three stay null from the constructor, so the helper ignores those
		/// notifications.
		/// </summary>
		public IAttributeWindowEvents_OnSelectionChangedEventHandler m_OnSelectionChangedDelegate;
		public IAttributeWindowEvents_OnActivateEventHandler m_OnActivateDelegate;
		public IAttributeWindowEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
		public IAttributeWindowEvents_OnPositionChangedEventHandler m_OnPositionChangedDelegate;
		/// <summary>
		/// Cookie from Advise; remove_ passes it to Unadvise to detach this helper alone.
		/// </summary>
		public int m_dwCookie;
	
		/// <summary>
		/// Every helper is advised for all four methods, so this runs on each helper in the list;
		/// only helpers created by add_OnSelectionChanged have a delegate to call.
		/// </summary>
		public void OnSelectionChanged()
		{
			if (m_OnSelectionChangedDelegate != null)
				m_OnSelectionChangedDelegate();

		}

		public void OnActivate()
		{
			if (m_OnActivateDelegate != null)
				m_OnActivateDelegate();

		}

		public void OnDeactivate()
		{
			if (m_OnDeactivateDelegate != null)
				m_OnDeactivateDelegate();

		}

		public void OnPositionChanged()
		{
			if (m_OnPositionChangedDelegate != null)
				m_OnPositionChangedDelegate();

		}
		/// <summary>
		/// Internal, so only this assembly creates helpers; the cookie stays zero and the delegates
		/// stay null until an add_ method fills them in after Advise.
		/// </summary>
		internal IAttributeWindowEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnSelectionChangedDelegate = null;
			m_OnActivateDelegate = null;
			m_OnDeactivateDelegate = null;
			m_OnPositionChangedDelegate = null;

		}
	}
	
	internal sealed partial class IAttributeWindowEvents_EventProvider: IAttributeWindowEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs from an add_ method under the lock, and only when the connection point is null; the
		/// container behind the weak reference must still be alive here.
		/// </summary>
		private void Init()
		{
			// Real initialization of EventSink occurs only on the first time 
			// a user registers for an event
			// This function performs that initialization

			IConnectionPoint tmp = null;
			Guid tmpGUID = new Guid(new byte[] { 103, 215, 151, 175, 38, 156, 13, 64, 161, 118, 55, 214, 123, 109, 59, 210 });
			((IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpGUID, out tmp);
			this.m_ConnectionPoint = ((IConnectionPoint)(tmp));
			// A fresh list replaces the null one left by the last removal, so no helpers from
			// earlier subscriptions carry over.
			this.m_aEventSinkHelpers = new ArrayList();
		}

		
		public void add_OnSelectionChanged(IAttributeWindowEvents_OnSelectionChangedEventHandler A_1)
		{
			lock (this)
			{
				if( this.m_ConnectionPoint == null)
					Init();
			
				IAttributeWindowEvents_SinkHelper tmp;
				int tmpCookie;
				tmp = new IAttributeWindowEvents_SinkHelper();
				tmpCookie = 0;
				this.m_ConnectionPoint.Advise(tmp, out tmpCookie);
				tmp.m_dwCookie = tmpCookie;
				tmp.m_OnSelectionChangedDelegate = A_1;
				this.m_aEventSinkHelpers.Add(tmp);
			}

		}

		public void remove_OnSelectionChanged(IAttributeWindowEvents_OnSelectionChangedEventHandler A_1)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers == null) return;
				// The count covers helpers for all four events, so the connection point is
				// released only on the very last subscription of any kind; e.g. one OnActivate and
				// one OnSelectionChanged handler give a count of 2 here, and the point stays open.
				int tmpCount  = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < tmpCount; i++)
				{
					IAttributeWindowEvents_SinkHelper tmpHelper  = (IAttributeWindowEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					// The null check skips helpers made for the other three events, whose field
					// for this event was never set.
					if ((tmpHelper.m_OnSelectionChangedDelegate != null) && tmpHelper.m_OnSelectionChangedDelegate.Equals(A_1))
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
		
		public void add_OnActivate(IAttributeWindowEvents_OnActivateEventHandler A_1)
		{
			lock (this)
			{
				if( this.m_ConnectionPoint == null)
					Init();
			
				IAttributeWindowEvents_SinkHelper tmp;
				int tmpCookie;
				tmp = new IAttributeWindowEvents_SinkHelper();
				tmpCookie = 0;
				this.m_ConnectionPoint.Advise(tmp, out tmpCookie);
				tmp.m_dwCookie = tmpCookie;
				tmp.m_OnActivateDelegate = A_1;
				this.m_aEventSinkHelpers.Add(tmp);
			}

		}

		public void remove_OnActivate(IAttributeWindowEvents_OnActivateEventHandler A_1)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers == null) return;
				int tmpCount  = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < tmpCount; i++)
				{
					IAttributeWindowEvents_SinkHelper tmpHelper  = (IAttributeWindowEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					// Removing an OnActivate handler from a list that holds only OnDeactivate
					// helpers finds no match and leaves the connection point advised.
					if ((tmpHelper.m_OnActivateDelegate != null) && tmpHelper.m_OnActivateDelegate.Equals(A_1))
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
		
		public void add_OnDeactivate(IAttributeWindowEvents_OnDeactivateEventHandler A_1)
		{
			lock (this)
			{
				if( this.m_ConnectionPoint == null)
					Init();
			
				IAttributeWindowEvents_SinkHelper tmp;
				int tmpCookie;
				tmp = new IAttributeWindowEvents_SinkHelper();
				tmpCookie = 0;
				this.m_ConnectionPoint.Advise(tmp, out tmpCookie);
				tmp.m_dwCookie = tmpCookie;
				tmp.m_OnDeactivateDelegate = A_1;
				this.m_aEventSinkHelpers.Add(tmp);
			}

		}

		public void remove_OnDeactivate(IAttributeWindowEvents_OnDeactivateEventHandler A_1)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers == null) return;
				int tmpCount  = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < tmpCount; i++)
				{
					IAttributeWindowEvents_SinkHelper tmpHelper  = (IAttributeWindowEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if ((tmpHelper.m_OnDeactivateDelegate != null) && tmpHelper.m_OnDeactivateDelegate.Equals(A_1))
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
		
		public void add_OnPositionChanged(IAttributeWindowEvents_OnPositionChangedEventHandler A_1)
		{
			lock (this)
			{
				if( this.m_ConnectionPoint == null)
					Init();
			
				IAttributeWindowEvents_SinkHelper tmp;
				int tmpCookie;
				tmp = new IAttributeWindowEvents_SinkHelper();
				tmpCookie = 0;
				this.m_ConnectionPoint.Advise(tmp, out tmpCookie);
				tmp.m_dwCookie = tmpCookie;
				tmp.m_OnPositionChangedDelegate = A_1;
				this.m_aEventSinkHelpers.Add(tmp);
			}

		}

		public void remove_OnPositionChanged(IAttributeWindowEvents_OnPositionChangedEventHandler A_1)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers == null) return;
				int tmpCount  = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < tmpCount; i++)
				{
					IAttributeWindowEvents_SinkHelper tmpHelper  = (IAttributeWindowEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if ((tmpHelper.m_OnPositionChangedDelegate != null) && tmpHelper.m_OnPositionChangedDelegate.Equals(A_1))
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
		public IAttributeWindowEvents_EventProvider(Object A_1)
		{
			// Point weak reference to our connection point
			this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)A_1, false);

		}


		// Implement IDisposable to give clients a way to force unsubscription
		public void Dispose()
		{
			// Finalize is called directly here; SuppressFinalize then keeps the garbage collector
			// from calling it a second time.
			this.Finalize();
			GC.SuppressFinalize(this);

		}
	}
}
