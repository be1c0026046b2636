/*
 * Turns the editor's COM template, vertex selection and shape constructor notifications into .NET
 * event accessors, one add and one remove per event. An add lazily connects to the source's
 * connection point, then advises a fresh sink that carries just the new handler and keeps it with
 * its cookie. A remove searches the shared sink list for the sink holding an equal delegate,
 * unadvises it by cookie, and releases the connection point when that sink was the last. All six
 * pairs share one list and one connection point under the same lock, so handlers for different
 * events count toward the same teardown.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
    sealed internal partial class IEditEvents5_EventProvider: IEditEvents5_Event, System.IDisposable
    {
        /// <summary>
        /// Weak so the COM source is not kept alive by its subscribers. Init assumes Target is
        /// still a live connection point container.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Shared by all six events. It is null whenever m_ConnectionPoint is null, and it is
        /// created and cleared together with it.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected. Every add tests it, and the last successful remove resets it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for the event interface named by the byte IID below. It also
        /// resets the list, so a list cleared by the last remove is rebuilt before the next sink is
        /// added.
        /// </summary>
        void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid IID = new System.Guid((new byte[16]
            {
                (byte)0xE1, (byte)0xCE, (byte)0xCC, (byte)0xAC, (byte)0x72, (byte)0x12, (byte)0xCD, (byte)0x44,
                (byte)0xA4, (byte)0x84, (byte)0x55, (byte)0x50, (byte)0x20, (byte)0xB8, (byte)0x48, (byte)0x78
            }));
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnCurrentTemplateChanged(IEditEvents5_OnCurrentTemplateChangedEventHandler A_1)
        {
            try
            {
                // A single lock on this covers all twelve accessors, because they share the list
                // and connection point.
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null) Init();

                IEditEvents5_SinkHelper oEventSink = new IEditEvents5_SinkHelper();
                Int32 dwCookie = 0;
                // If Advise throws, the finally block still releases the lock, and no sink is
                // added to the list.
                m_ConnectionPoint.Advise(oEventSink, out dwCookie);
                oEventSink.m_dwCookie = dwCookie;
                oEventSink.m_OnCurrentTemplateChangedDelegate = A_1;
                // The sink is listed only after Advise has succeeded, so every listed sink has a
                // valid cookie to unadvise.
                m_aEventSinkHelpers.Add(oEventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Scans sinks in the order they were added and removes the first one whose
        /// current-template delegate equals A_1. A null list, or no match, leaves everything
        /// unchanged.
        /// </summary>
        public void remove_OnCurrentTemplateChanged(IEditEvents5_OnCurrentTemplateChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    Int32 nCount = m_aEventSinkHelpers.Count;
                    for (Int32 i = 0; i < nCount; i++)
                    {
                        IEditEvents5_SinkHelper oEventSink = (IEditEvents5_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate Equals compares target and method, so a separately created
                        // delegate for the same method on the same object also matches.
                        if ((oEventSink.m_OnCurrentTemplateChangedDelegate != null) && (oEventSink.m_OnCurrentTemplateChangedDelegate.Equals(A_1)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The stored cookie identifies this sink's own connection, so only
                            // this sink stops receiving calls.
                            m_ConnectionPoint.Unadvise(oEventSink.m_dwCookie);
                            // Counts every sink of every event in this provider. Example: with one
                            // template-added handler and one current-template handler, removing
                            // the current-template one sees nCount 2 and stays connected.
                            if (nCount <= 1)
                            {
                                // Releases the runtime wrapper's reference to the connection
                                // point. The next add calls Init again to get a new one.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same add steps as above. A handler for template removal gets its own sink
        /// and connection even when handlers for other events already exist.
        /// </summary>
        public void add_OnTemplatesRemoved(IEditEvents5_OnTemplatesRemovedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null) Init();

                IEditEvents5_SinkHelper oEventSink = new IEditEvents5_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(oEventSink, out dwCookie);
                oEventSink.m_dwCookie = dwCookie;
                oEventSink.m_OnTemplatesRemovedDelegate = A_1;
                m_aEventSinkHelpers.Add(oEventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_OnTemplatesRemoved(IEditEvents5_OnTemplatesRemovedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    Int32 nCount = m_aEventSinkHelpers.Count;
                    for (Int32 i = 0; i < nCount; i++)
                    {
                        IEditEvents5_SinkHelper oEventSink = (IEditEvents5_SinkHelper)m_aEventSinkHelpers[i];
                        // Sinks made for other events hold null here, so the null test skips them
                        // before Equals runs.
                        if ((oEventSink.m_OnTemplatesRemovedDelegate != null) && (oEventSink.m_OnTemplatesRemovedDelegate.Equals(A_1)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(oEventSink.m_dwCookie);
                            if (nCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Leaving at the first match also keeps the loop from reading past the
                            // shortened list, since nCount is not updated after RemoveAt.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds are independent per handler, so the same delegate may be added for templates added
        /// and templates removed, and each subscription is undone separately.
        /// </summary>
        public void add_OnTemplatesAdded(IEditEvents5_OnTemplatesAddedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null) Init();

                IEditEvents5_SinkHelper oEventSink = new IEditEvents5_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(oEventSink, out dwCookie);
                oEventSink.m_dwCookie = dwCookie;
                oEventSink.m_OnTemplatesAddedDelegate = A_1;
                m_aEventSinkHelpers.Add(oEventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first matching subscription only; a second subscription of the same delegate
        /// stays active.
        /// </summary>
        public void remove_OnTemplatesAdded(IEditEvents5_OnTemplatesAddedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    Int32 nCount = m_aEventSinkHelpers.Count;
                    for (Int32 i = 0; i < nCount; i++)
                    {
                        IEditEvents5_SinkHelper oEventSink = (IEditEvents5_SinkHelper)m_aEventSinkHelpers[i];
                        if ((oEventSink.m_OnTemplatesAddedDelegate != null) && (oEventSink.m_OnTemplatesAddedDelegate.Equals(A_1)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(oEventSink.m_dwCookie);
                            if (nCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same lazy-connect, advise and record sequence; the handler receives the modified
        /// template when the sink forwards the call.
        /// </summary>
        public void add_OnTemplateModified(IEditEvents5_OnTemplateModifiedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null) Init();

                IEditEvents5_SinkHelper oEventSink = new IEditEvents5_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(oEventSink, out dwCookie);
                oEventSink.m_dwCookie = dwCookie;
                oEventSink.m_OnTemplateModifiedDelegate = A_1;
                m_aEventSinkHelpers.Add(oEventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Leaves the connection point open while any sink for any of the six events remains.
        /// </summary>
        public void remove_OnTemplateModified(IEditEvents5_OnTemplateModifiedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    Int32 nCount = m_aEventSinkHelpers.Count;
                    for (Int32 i = 0; i < nCount; i++)
                    {
                        IEditEvents5_SinkHelper oEventSink = (IEditEvents5_SinkHelper)m_aEventSinkHelpers[i];
                        if ((oEventSink.m_OnTemplateModifiedDelegate != null) && (oEventSink.m_OnTemplateModifiedDelegate.Equals(A_1)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(oEventSink.m_dwCookie);
                            if (nCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The vertex selection handler takes no arguments, but it is subscribed the same way, with
        /// one sink and one cookie per handler.
        /// </summary>
        public void add_OnVertexSelectionChanged(IEditEvents5_OnVertexSelectionChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null) Init();

                IEditEvents5_SinkHelper oEventSink = new IEditEvents5_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(oEventSink, out dwCookie);
                oEventSink.m_dwCookie = dwCookie;
                oEventSink.m_OnVertexSelectionChangedDelegate = A_1;
                m_aEventSinkHelpers.Add(oEventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// When this was the only sink left, the list becomes null and later removes of any event
        /// return at the null test.
        /// </summary>
        public void remove_OnVertexSelectionChanged(IEditEvents5_OnVertexSelectionChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    Int32 nCount = m_aEventSinkHelpers.Count;
                    for (Int32 i = 0; i < nCount; i++)
                    {
                        IEditEvents5_SinkHelper oEventSink = (IEditEvents5_SinkHelper)m_aEventSinkHelpers[i];
                        if ((oEventSink.m_OnVertexSelectionChangedDelegate != null) && (oEventSink.m_OnVertexSelectionChangedDelegate.Equals(A_1)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(oEventSink.m_dwCookie);
                            if (nCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same sequence; the shape constructor handler is also argument-free.
        /// </summary>
        public void add_OnShapeConstructorChanged(IEditEvents5_OnShapeConstructorChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null) Init();

                IEditEvents5_SinkHelper oEventSink = new IEditEvents5_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(oEventSink, out dwCookie);
                oEventSink.m_dwCookie = dwCookie;
                oEventSink.m_OnShapeConstructorChangedDelegate = A_1;
                m_aEventSinkHelpers.Add(oEventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removing a delegate that was added under a different event does not match, because only
        /// this event's field is compared.
        /// </summary>
        public void remove_OnShapeConstructorChanged(IEditEvents5_OnShapeConstructorChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    Int32 nCount = m_aEventSinkHelpers.Count;
                    for (Int32 i = 0; i < nCount; i++)
                    {
                        IEditEvents5_SinkHelper oEventSink = (IEditEvents5_SinkHelper)m_aEventSinkHelpers[i];
                        if ((oEventSink.m_OnShapeConstructorChangedDelegate != null) && (oEventSink.m_OnShapeConstructorChangedDelegate.Equals(A_1)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(oEventSink.m_dwCookie);
                            if (nCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores only a weak reference to the source; connecting waits until the first add.
        /// </summary>
        public IEditEvents5_EventProvider(object A_1)
        {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)A_1, false);
        }

        /// <summary>
        /// Runs Finalize immediately, then suppresses the finalizer so cleanup is not repeated
        /// during garbage collection.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }

    }
}
