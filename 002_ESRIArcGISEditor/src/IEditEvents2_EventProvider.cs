/*
 * Connects managed handlers to the editor's COM edit-event source through a connection point. Each
 * add_ method finds the connection point on first use, then advises a new sink helper that holds
 * the handler. It stores the helper, with the cookie Advise returned, in a list. Each remove_
 * method finds the first helper that holds an equal delegate, unadvises it and drops it. All
 * events share one connection point and one helper list, guarded by a lock on the provider.
 * Removing the last remaining helper, whatever its event, releases the connection point and clears
 * the state, so the next add starts over through Init.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace ESRI.ArcGIS.Editor
{
    internal sealed partial class IEditEvents2_EventProvider : IEditEvents2_Event, System.IDisposable
    {
        /// <summary>
        /// Holds the container passed to the constructor without keeping it alive, so the container
        /// must still be reachable elsewhere whenever Init runs and reads Target.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One sink helper per successful add, of any event type; null before the first add and
        /// again after the last helper is removed, which is what the remove methods test for.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Non-null exactly while at least one subscription has been set up; the add methods test
        /// it to decide whether Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the outgoing connection point on the container for the interface ID built
        /// below, and starts a fresh, empty helper list, so it must run before any Advise.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // The Guid(byte[]) constructor needs exactly 16 bytes; the result is the interface ID
            // that FindConnectionPoint matches against the container's connection points.
            Guid riid = new Guid(new byte[]{
            176,
            148,
            7,
            145,
            111,
            16,
            14,
            75,
            161,
            2,
            12,
            71,
            184,
            208,
            253,
            252});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out pConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pConnectionPoint;
            // A new list replaces any earlier one, which is safe only because Init runs solely
            // when the connection point is null, and the last removal has already nulled the list.
            m_aEventSinkHelpers = new ArrayList();
        }
        /// <summary>
        /// Adds a handler for current-Z changes by advising a dedicated sink helper, so two adds of
        /// the same handler give two helpers, two cookies and two calls per event.
        /// </summary>
        public void add_OnCurrentZChanged(IEditEvents2_OnCurrentZChangedEventHandler A_1)
        {
            lock(this)
            {
                // Lazy set-up: the COM connection is made on the first subscription, not in the
                // constructor.
                if(m_ConnectionPoint == null)
                    Init();

                IEditEvents2_SinkHelper pEventSinkHelper = new IEditEvents2_SinkHelper();
                int dwCookie = 0;
                // The connection point returns a cookie that identifies this one sink; a failure
                // here throws before the helper is stored.
                m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
                // Kept on the helper because Unadvise needs this exact cookie to detach this sink
                // and no other.
                pEventSinkHelper.m_dwCookie = dwCookie;
                pEventSinkHelper.m_OnCurrentZChangedDelegate = A_1;
                // Only helpers that were advised successfully enter the list, so every entry has a
                // valid cookie.
                m_aEventSinkHelpers.Add(pEventSinkHelper);
            }

        }

        /// <summary>
        /// Removes at most one subscription: the first helper, in add order, whose current-Z
        /// delegate equals the handler. A handler that was never added, or a list that is already
        /// null, leaves everything unchanged.
        /// </summary>
        public void remove_OnCurrentZChanged(IEditEvents2_OnCurrentZChangedEventHandler A_1)
        {
            lock(this)
            {
                if(m_aEventSinkHelpers != null)
                {
                    // The count is read once, and the loop breaks straight after RemoveAt, so
                    // indices that shift after removal are never visited.
                    int count = m_aEventSinkHelpers.Count;
                    for(int index = 0; index < count; ++index)
                    {
                        IEditEvents2_SinkHelper pEventSinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
                        // Delegate equality compares target and method, so an equal handler built
                        // anew still matches. Helpers set up for other events have a null field
                        // here and are skipped.
                        if(pEventSinkHelper.m_OnCurrentZChangedDelegate != null && pEventSinkHelper.m_OnCurrentZChangedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Without Unadvise the COM source would keep the helper and go on
                            // calling it after the handler is gone.
                            m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                            // The count is taken before removal, so more than one means other
                            // helpers remain. For example, with a Z handler and an abort handler,
                            // count is 2 and the connection stays. If only the Z handler was left,
                            // count is 1 and everything is torn down.
                            if(count > 1)
                                break;
                            // Releases the runtime callable wrapper for the connection point once
                            // no sinks are left.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // Nulling both fields returns the provider to its just-constructed
                            // state, so the next add runs Init again.
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Vertex-moved handlers share the single connection point with every other event here;
        /// each gets its own helper with only the vertex-moved delegate set.
        /// </summary>
        public void add_OnVertexMoved(IEditEvents2_OnVertexMovedEventHandler A_1)
        {
            lock(this)
            {
                if(m_ConnectionPoint == null)
                    Init();

                IEditEvents2_SinkHelper pEventSinkHelper = new IEditEvents2_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
                pEventSinkHelper.m_dwCookie = dwCookie;
                pEventSinkHelper.m_OnVertexMovedDelegate = A_1;
                m_aEventSinkHelpers.Add(pEventSinkHelper);
            }

        }

        /// <summary>
        /// The match checks only the vertex-moved delegate, but the count covers helpers of every
        /// event. Removing the last vertex-moved handler therefore keeps the connection while, say,
        /// a save handler still exists.
        /// </summary>
        public void remove_OnVertexMoved(IEditEvents2_OnVertexMovedEventHandler A_1)
        {
            lock(this)
            {
                if(m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for(int index = 0; index < count; ++index)
                    {
                        IEditEvents2_SinkHelper pEventSinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
                        if(pEventSinkHelper.m_OnVertexMovedDelegate != null && pEventSinkHelper.m_OnVertexMovedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                            if(count > 1)
                                break;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Same sequence as the other adds: create the connection if needed, advise a new helper,
        /// record its cookie and vertex-added delegate, then store it.
        /// </summary>
        public void add_OnVertexAdded(IEditEvents2_OnVertexAddedEventHandler A_1)
        {
            lock(this)
            {
                if(m_ConnectionPoint == null)
                    Init();

                IEditEvents2_SinkHelper pEventSinkHelper = new IEditEvents2_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
                pEventSinkHelper.m_dwCookie = dwCookie;
                pEventSinkHelper.m_OnVertexAddedDelegate = A_1;
                m_aEventSinkHelpers.Add(pEventSinkHelper);
            }

        }

        /// <summary>
        /// If the same vertex-added handler was added twice, the first call removes the earlier
        /// helper. The second call is needed for the later one, and it also tears down the
        /// connection if that helper is the only one left.
        /// </summary>
        public void remove_OnVertexAdded(IEditEvents2_OnVertexAddedEventHandler A_1)
        {
            lock(this)
            {
                if(m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for(int index = 0; index < count; ++index)
                    {
                        IEditEvents2_SinkHelper pEventSinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
                        if(pEventSinkHelper.m_OnVertexAddedDelegate != null && pEventSinkHelper.m_OnVertexAddedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                            if(count > 1)
                                break;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Subscribing for vertex deletion also runs Init if every earlier handler has been
        /// removed.
        /// </summary>
        public void add_OnVertexDeleted(IEditEvents2_OnVertexDeletedEventHandler A_1)
        {
            lock(this)
            {
                if(m_ConnectionPoint == null)
                    Init();

                IEditEvents2_SinkHelper pEventSinkHelper = new IEditEvents2_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
                pEventSinkHelper.m_dwCookie = dwCookie;
                pEventSinkHelper.m_OnVertexDeletedDelegate = A_1;
                m_aEventSinkHelpers.Add(pEventSinkHelper);
            }

        }

        /// <summary>
        /// Unsubscribing a vertex-deleted handler that was never added walks the whole list, finds
        /// no equal delegate, and changes nothing.
        /// </summary>
        public void remove_OnVertexDeleted(IEditEvents2_OnVertexDeletedEventHandler A_1)
        {
            lock(this)
            {
                if(m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for(int index = 0; index < count; ++index)
                    {
                        IEditEvents2_SinkHelper pEventSinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
                        if(pEventSinkHelper.m_OnVertexDeletedDelegate != null && pEventSinkHelper.m_OnVertexDeletedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                            if(count > 1)
                                break;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Each before-stop-editing handler is a separate COM sink, so the source reaches it
        /// through its own Advise connection.
        /// </summary>
        public void add_BeforeStopEditing(IEditEvents2_BeforeStopEditingEventHandler A_1)
        {
            lock(this)
            {
                if(m_ConnectionPoint == null)
                    Init();

                IEditEvents2_SinkHelper pEventSinkHelper = new IEditEvents2_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
                pEventSinkHelper.m_dwCookie = dwCookie;
                pEventSinkHelper.m_BeforeStopEditingDelegate = A_1;
                m_aEventSinkHelpers.Add(pEventSinkHelper);
            }

        }

        /// <summary>
        /// Only the before-stop-editing field is compared, so a handler subscribed to several
        /// events must be removed from each event separately.
        /// </summary>
        public void remove_BeforeStopEditing(IEditEvents2_BeforeStopEditingEventHandler A_1)
        {
            lock(this)
            {
                if(m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for(int index = 0; index < count; ++index)
                    {
                        IEditEvents2_SinkHelper pEventSinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
                        if(pEventSinkHelper.m_BeforeStopEditingDelegate != null && pEventSinkHelper.m_BeforeStopEditingDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                            if(count > 1)
                                break;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Registering an abort handler holds the lock across Init and Advise, so no concurrent
        /// remove can clear the fields in between.
        /// </summary>
        public void add_OnAbort(IEditEvents2_OnAbortEventHandler A_1)
        {
            lock(this)
            {
                if(m_ConnectionPoint == null)
                    Init();

                IEditEvents2_SinkHelper pEventSinkHelper = new IEditEvents2_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
                pEventSinkHelper.m_dwCookie = dwCookie;
                pEventSinkHelper.m_OnAbortDelegate = A_1;
                m_aEventSinkHelpers.Add(pEventSinkHelper);
            }

        }

        /// <summary>
        /// Removal runs under the same lock as the adds, so the list and connection point are never
        /// seen half torn down.
        /// </summary>
        public void remove_OnAbort(IEditEvents2_OnAbortEventHandler A_1)
        {
            lock(this)
            {
                if(m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for(int index = 0; index < count; ++index)
                    {
                        IEditEvents2_SinkHelper pEventSinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
                        if(pEventSinkHelper.m_OnAbortDelegate != null && pEventSinkHelper.m_OnAbortDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                            if(count > 1)
                                break;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// The start-operation delegate is the only one set on this helper; the helper's other
        /// delegate fields stay null.
        /// </summary>
        public void add_OnStartOperation(IEditEvents2_OnStartOperationEventHandler A_1)
        {
            lock(this)
            {
                if(m_ConnectionPoint == null)
                    Init();

                IEditEvents2_SinkHelper pEventSinkHelper = new IEditEvents2_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
                pEventSinkHelper.m_dwCookie = dwCookie;
                pEventSinkHelper.m_OnStartOperationDelegate = A_1;
                m_aEventSinkHelpers.Add(pEventSinkHelper);
            }

        }

        /// <summary>
        /// Matching stops at the first equal start-operation delegate, so later duplicates stay
        /// subscribed until further remove calls.
        /// </summary>
        public void remove_OnStartOperation(IEditEvents2_OnStartOperationEventHandler A_1)
        {
            lock(this)
            {
                if(m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for(int index = 0; index < count; ++index)
                    {
                        IEditEvents2_SinkHelper pEventSinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
                        if(pEventSinkHelper.m_OnStartOperationDelegate != null && pEventSinkHelper.m_OnStartOperationDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                            if(count > 1)
                                break;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// The cookie and delegate are stored on the helper after Advise returns, just as in every
        /// other add.
        /// </summary>
        public void add_BeforeStopOperation(IEditEvents2_BeforeStopOperationEventHandler A_1)
        {
            lock(this)
            {
                if(m_ConnectionPoint == null)
                    Init();

                IEditEvents2_SinkHelper pEventSinkHelper = new IEditEvents2_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
                pEventSinkHelper.m_dwCookie = dwCookie;
                pEventSinkHelper.m_BeforeStopOperationDelegate = A_1;
                m_aEventSinkHelpers.Add(pEventSinkHelper);
            }

        }

        /// <summary>
        /// After the last helper of any event goes, the list is null and further removes return at
        /// once.
        /// </summary>
        public void remove_BeforeStopOperation(IEditEvents2_BeforeStopOperationEventHandler A_1)
        {
            lock(this)
            {
                if(m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for(int index = 0; index < count; ++index)
                    {
                        IEditEvents2_SinkHelper pEventSinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
                        if(pEventSinkHelper.m_BeforeStopOperationDelegate != null && pEventSinkHelper.m_BeforeStopOperationDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                            if(count > 1)
                                break;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Stop-operation subscriptions are counted in the same list as all other events, which
        /// decides when the connection is released.
        /// </summary>
        public void add_OnStopOperation(IEditEvents2_OnStopOperationEventHandler A_1)
        {
            lock(this)
            {
                if(m_ConnectionPoint == null)
                    Init();

                IEditEvents2_SinkHelper pEventSinkHelper = new IEditEvents2_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
                pEventSinkHelper.m_dwCookie = dwCookie;
                pEventSinkHelper.m_OnStopOperationDelegate = A_1;
                m_aEventSinkHelpers.Add(pEventSinkHelper);
            }

        }

        /// <summary>
        /// The teardown branch runs only when this stop-operation helper was the sole helper in the
        /// list.
        /// </summary>
        public void remove_OnStopOperation(IEditEvents2_OnStopOperationEventHandler A_1)
        {
            lock(this)
            {
                if(m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for(int index = 0; index < count; ++index)
                    {
                        IEditEvents2_SinkHelper pEventSinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
                        if(pEventSinkHelper.m_OnStopOperationDelegate != null && pEventSinkHelper.m_OnStopOperationDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                            if(count > 1)
                                break;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// A save-edits subscription creates the connection if none exists and appends one more
        /// helper.
        /// </summary>
        public void add_OnSaveEdits(IEditEvents2_OnSaveEditsEventHandler A_1)
        {
            lock(this)
            {
                if(m_ConnectionPoint == null)
                    Init();

                IEditEvents2_SinkHelper pEventSinkHelper = new IEditEvents2_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
                pEventSinkHelper.m_dwCookie = dwCookie;
                pEventSinkHelper.m_OnSaveEditsDelegate = A_1;
                m_aEventSinkHelpers.Add(pEventSinkHelper);
            }

        }

        /// <summary>
        /// Same removal rule as the other events: unadvise the first equal save-edits helper, and
        /// release the connection point when it was the last helper of any kind.
        /// </summary>
        public void remove_OnSaveEdits(IEditEvents2_OnSaveEditsEventHandler A_1)
        {
            lock(this)
            {
                if(m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; ++index)
                    {
                        IEditEvents2_SinkHelper pEventSinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
                        if(pEventSinkHelper.m_OnSaveEditsDelegate != null && pEventSinkHelper.m_OnSaveEditsDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                            if(count > 1)
                                break;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Casting the argument to IConnectionPointContainer throws InvalidCastException if the
        /// object does not implement it. No connection is made here; that waits for the first add.
        /// </summary>
        public IEditEvents2_EventProvider(System.Object A_1)
        {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)A_1, false);
        }
        /// <summary>
        /// Runs the Finalize cleanup directly, then tells the GC to skip the finalizer so the same
        /// cleanup does not run twice.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
