/*
 * Bridges the table-view COM event source to managed handlers. Adding a handler finds the
 * connection point on first use, advises a new sink helper that carries the handler, and keeps
 * that helper in a list. Removing a handler finds the helper that holds it, unadvises its cookie
 * and, if it was the last one, releases the connection point and drops the list. Every add and
 * remove locks the provider instance, so the point and the list change under one lock.
 */
namespace ESRI.ArcGIS.GeoDatabaseUI
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class ITableViewEvents_EventProvider : ITableViewEvents_Event, IDisposable
    {
        private IConnectionPoint m_ConnectionPoint;
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Held weakly so the provider does not keep the event source alive. Init reads it only
        /// when a handler is added and no connection point is held.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;

        public ITableViewEvents_EventProvider(object A_1)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) A_1, false);
        }

        public void add_OnCellMove(ITableViewEvents_OnCellMoveEventHandler A_1)
        {
            ITableViewEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // Init runs when no connection point is held: on the first add, or after the last
                // handler was removed and the point released.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Each subscription gets its own helper and its own cookie. Adding the same
                // delegate twice makes two independent sinks, and one remove detaches only one of
                // them.
                helper = new ITableViewEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the helper is listed, so if it throws, the list stays
                // unchanged.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCellMoveDelegate = A_1;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        public void add_OnSelectToggle(ITableViewEvents_OnSelectToggleEventHandler A_1)
        {
            ITableViewEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new ITableViewEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnSelectToggleDelegate = A_1;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finds the connection point for the interface id built below and starts an empty helper
        /// list, so both fields become non-null together.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point = null;
            Guid riid = new Guid(new byte[] { 
                0xdf, 0xe0, 0xfd, 0xea, 0x1d, 0x25, 0x36, 0x49, 170, 0xa7, 10, 0xf6, 0xd4, 0xdb, 0xd6, 0x85
             });
            ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = (IConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void remove_OnCellMove(ITableViewEvents_OnCellMoveEventHandler A_1)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // On an empty list the method returns at once, and the finally block still
                    // releases the lock.
                    if (0 >= count)
                    {
                        return;
                    }
                    do
                    {
                        ITableViewEvents_SinkHelper helper = (ITableViewEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // The null check skips helpers made for the other event. Delegate equality
                        // compares target and method, so an equal delegate matches even if it is a
                        // different instance.
                        if ((helper.m_OnCellMoveDelegate != null) && (helper.m_OnCellMoveDelegate == A_1))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count was read before RemoveAt, so a count of 1 means the list is
                            // now empty. The point is then released and both fields are reset,
                            // which makes the next add call Init again.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only the first matching helper is removed per call.
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        public void remove_OnSelectToggle(ITableViewEvents_OnSelectToggleEventHandler A_1)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 >= count)
                    {
                        return;
                    }
                    do
                    {
                        ITableViewEvents_SinkHelper helper = (ITableViewEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_OnSelectToggleDelegate != null) && (helper.m_OnSelectToggleDelegate == A_1))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
    }
}
