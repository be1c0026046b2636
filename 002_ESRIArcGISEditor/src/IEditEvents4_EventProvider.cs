/*
 * Exposes three COM editor notifications as .NET event accessors: ground-to-grid use, angular
 * correction offset and distance correction factor. Each add call creates its own sink helper,
 * advises it on the source's connection point, and keeps it in a list with its cookie. Each remove
 * call finds the sink holding that delegate, unadvises it, and drops the connection point once no
 * sinks remain. The connection point is fetched lazily on the first add. Every accessor holds the
 * monitor on this object while it touches the shared list and connection point.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
    sealed internal partial class IEditEvents4_EventProvider: IEditEvents4_Event, System.IDisposable
    {
        /// <summary>
        /// Held weakly so the provider does not keep the COM event source alive. Init reads Target,
        /// so the source must still exist when the first handler is added.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one sink per subscribed handler, in the order they were added. It is null before
        /// the first add and again after the last handler is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface whose IID is given as bytes below,
        /// and starts an empty sink list. Called only while m_ConnectionPoint is null.
        /// </summary>
        void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid IID = new System.Guid((new byte[16]
            {
                (byte)0x75, (byte)0x9D, (byte)0xC9, (byte)0x99, (byte)0xAB, (byte)0x78, (byte)0x73, (byte)0x44,
                (byte)0xAD, (byte)0x87, (byte)0x38, (byte)0xA3, (byte)0xF0, (byte)0xB3, (byte)0x0E, (byte)0x04
            }));
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnUseGroundToGridChanged(IEditEvents4_OnUseGroundToGridChangedEventHandler A_1)
        {
            try
            {
                // Locking this serializes all add and remove accessors, since they share the list
                // and the connection point. Exit in finally releases the lock even if Advise
                // throws.
                System.Threading.Monitor.Enter(this);
                // The first add, or the first one after all handlers were removed, reconnects
                // here.
                if (m_ConnectionPoint == null) Init();

                // A new sink is made per handler. Adding the same delegate twice therefore makes
                // two sinks and two COM connections, and the handler runs twice per event.
                IEditEvents4_SinkHelper oEventSink = new IEditEvents4_SinkHelper();
                Int32 dwCookie = 0;
                // Advise hands the sink to the COM source and returns the cookie that Unadvise
                // needs later.
                m_ConnectionPoint.Advise(oEventSink, out dwCookie);
                oEventSink.m_dwCookie = dwCookie;
                // Only this one delegate field is set, so the sink ignores the other events it
                // receives.
                oEventSink.m_OnUseGroundToGridChangedDelegate = A_1;
                m_aEventSinkHelpers.Add(oEventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes only the first sink whose delegate equals A_1, so a handler added twice needs
        /// two removes. Removing a handler that was never added, or removing when no sinks exist,
        /// does nothing.
        /// </summary>
        public void remove_OnUseGroundToGridChanged(IEditEvents4_OnUseGroundToGridChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    Int32 nCount = m_aEventSinkHelpers.Count;
                    for (Int32 i = 0; i < nCount; i++)
                    {
                        IEditEvents4_SinkHelper oEventSink = (IEditEvents4_SinkHelper)m_aEventSinkHelpers[i];
                        if ((oEventSink.m_OnUseGroundToGridChangedDelegate != null) && (oEventSink.m_OnUseGroundToGridChangedDelegate.Equals(A_1)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(oEventSink.m_dwCookie);
                            // nCount was taken before RemoveAt, so this holds when the sink just
                            // removed was the last one. Example: with A and B added, removing A
                            // sees nCount 2 and keeps the connection; removing B sees nCount 1,
                            // then releases it and nulls the list.
                            if (nCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops at the first match, which also avoids indexing past the list
                            // that RemoveAt just shortened.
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

        public void add_OnAngularCorrectionOffsetChanged(IEditEvents4_OnAngularCorrectionOffsetChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null) Init();

                IEditEvents4_SinkHelper oEventSink = new IEditEvents4_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(oEventSink, out dwCookie);
                oEventSink.m_dwCookie = dwCookie;
                oEventSink.m_OnAngularCorrectionOffsetChangedDelegate = A_1;
                m_aEventSinkHelpers.Add(oEventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_OnAngularCorrectionOffsetChanged(IEditEvents4_OnAngularCorrectionOffsetChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    Int32 nCount = m_aEventSinkHelpers.Count;
                    for (Int32 i = 0; i < nCount; i++)
                    {
                        IEditEvents4_SinkHelper oEventSink = (IEditEvents4_SinkHelper)m_aEventSinkHelpers[i];
                        if ((oEventSink.m_OnAngularCorrectionOffsetChangedDelegate != null) && (oEventSink.m_OnAngularCorrectionOffsetChangedDelegate.Equals(A_1)))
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

        public void add_OnDistanceCorrectionFactorChanged(IEditEvents4_OnDistanceCorrectionFactorChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null) Init();

                IEditEvents4_SinkHelper oEventSink = new IEditEvents4_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(oEventSink, out dwCookie);
                oEventSink.m_dwCookie = dwCookie;
                oEventSink.m_OnDistanceCorrectionFactorChangedDelegate = A_1;
                m_aEventSinkHelpers.Add(oEventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_OnDistanceCorrectionFactorChanged(IEditEvents4_OnDistanceCorrectionFactorChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    Int32 nCount = m_aEventSinkHelpers.Count;
                    for (Int32 i = 0; i < nCount; i++)
                    {
                        IEditEvents4_SinkHelper oEventSink = (IEditEvents4_SinkHelper)m_aEventSinkHelpers[i];
                        if ((oEventSink.m_OnDistanceCorrectionFactorChangedDelegate != null) && (oEventSink.m_OnDistanceCorrectionFactorChangedDelegate.Equals(A_1)))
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

        public IEditEvents4_EventProvider(object A_1)
        {
            // The cast fails here if A_1 is not a connection point container. trackResurrection
            // false lets the reference die once the object is collected.
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)A_1, false);
        }

        public void Dispose()
        {
            // Runs Finalize now; SuppressFinalize then keeps the garbage collector from running it
            // a second time.
            Finalize();
            System.GC.SuppressFinalize(this);
        }

    }
}
