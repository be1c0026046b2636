/*
 * Forwards the selection-changed notification of a COM connection-point container to managed
 * handlers. The provider advises one sink helper per handler on the container's connection point.
 * When the container raises the event, that helper calls the handler it carries. The helper list,
 * the cookies and the connection point follow the same lazy set-up and last-removal release as the
 * edit-tool provider.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;

using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// Summary description for ISelectionEvents.
	/// </summary>
	[TypeLibType(((TypeLibTypeFlags)(TypeLibTypeFlags.FHidden)))]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ISelectionEvents_SinkHelper : ISelectionEvents
	{
		/// <summary>
		/// Null until add_SelectionChanged assigns it just after Advise; an event raised in that
		/// gap finds it null and is dropped by the check in SelectionChanged.
		/// </summary>
		public ISelectionEvents_SelectionChangedEventHandler m_SelectionChangedDelegate;
		/// <summary>
		/// Cookie returned by Advise, kept so remove_SelectionChanged can Unadvise this exact
		/// helper.
		/// </summary>
		public int m_dwCookie;
	
		public void SelectionChanged()
		{
			if (m_SelectionChangedDelegate != null)
				m_SelectionChangedDelegate();

		}
		internal ISelectionEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_SelectionChangedDelegate = null;

		}
	}
	
	internal sealed partial class ISelectionEvents_EventProvider: ISelectionEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			// Real initialization of EventSink occurs only on the first time 
			// a user registers for an event
			// This function performs that initialization

			IConnectionPoint tmp = null;
			Guid tmpGUID = new Guid(new byte[] { 17, 19, 225, 7, 21, 214, 209, 17, 162, 27, 8, 0, 9, 182, 242, 43 });
			((IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpGUID, out tmp);
			this.m_ConnectionPoint = ((IConnectionPoint)(tmp));
			this.m_aEventSinkHelpers = new ArrayList();
		}

		
		public void add_SelectionChanged(ISelectionEvents_SelectionChangedEventHandler A_1)
		{
			// All add_ and remove_ calls lock this instance, so the helper list and the connection
			// point are changed by one caller at a time.
			lock (this)
			{
				if( this.m_ConnectionPoint == null)
					Init();
			
				ISelectionEvents_SinkHelper tmp;
				int tmpCookie;
				tmp = new ISelectionEvents_SinkHelper();
				tmpCookie = 0;
				this.m_ConnectionPoint.Advise(tmp, out tmpCookie);
				tmp.m_dwCookie = tmpCookie;
				tmp.m_SelectionChangedDelegate = A_1;
				this.m_aEventSinkHelpers.Add(tmp);
			}

		}

		public void remove_SelectionChanged(ISelectionEvents_SelectionChangedEventHandler A_1)
		{
			lock (this)
			{
				// Null before the first add_ and after the last removal, so a removal at those
				// times does nothing.
				if (this.m_aEventSinkHelpers == null) return;
				int tmpCount  = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < tmpCount; i++)
				{
					ISelectionEvents_SinkHelper tmpHelper  = (ISelectionEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if ((tmpHelper.m_SelectionChangedDelegate != null) && tmpHelper.m_SelectionChangedDelegate.Equals(A_1))
					{
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(tmpHelper.m_dwCookie);
						if (tmpCount <= 1)
						{
							// Releases the runtime callable wrapper of the connection point once
							// no helper is advised; the next add_ finds the field null and runs
							// Init again.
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
		public ISelectionEvents_EventProvider(Object A_1)
		{
			// Point weak reference to our connection point
			this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)A_1, false);

		}


		// Implement IDisposable to give clients a way to force unsubscription
		public void Dispose()
		{
			this.Finalize();
			GC.SuppressFinalize(this);

		}
	}
}
