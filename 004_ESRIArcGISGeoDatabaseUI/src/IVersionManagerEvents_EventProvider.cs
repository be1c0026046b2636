/*
 * Connects managed handlers for version created, deleted and renamed notices to the COM version
 * manager's connection point. All subscriptions share one connection point while any exist: the
 * first add opens it through Init, each add advises a separate sink helper, and removing the last
 * helper releases the point and clears the list. Every add and remove holds a lock on this
 * instance, so concurrent subscribers cannot both run Init or race on the list.
 */
namespace ESRI.ArcGIS.GeoDatabaseUI
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class IVersionManagerEvents_EventProvider : IVersionManagerEvents_Event, IDisposable
    {
        /// <summary>
        /// Null until the first add and null again after the last remove. Its state moves together
        /// with m_aEventSinkHelpers, which Init sets at the same time.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Holds every live sink helper for all three events in one list, in the order they were
        /// added.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private WeakReference m_wkConnectionPointContainer;

        public IVersionManagerEvents_EventProvider(object A_1)
        {
            // Only a weak reference is stored, so the source can be collected while handlers are
            // still attached.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) A_1, false);
        }

        public void add_OnVersionCreated(IVersionManagerEvents_OnVersionCreatedEventHandler A_1)
        {
            IVersionManagerEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                // Because Monitor.Enter takes the lockTaken flag, the finally block releases only
                // a lock that was actually acquired.
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new IVersionManagerEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper with COM and returns the cookie needed to detach it.
                // Storing the cookie on the helper ties the two together.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the created delegate is set. The helper's other two fields stay null, so
                // this sink ignores delete and rename notices.
                helper.m_OnVersionCreatedDelegate = A_1;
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

        public void add_OnVersionDeleted(IVersionManagerEvents_OnVersionDeletedEventHandler A_1)
        {
            IVersionManagerEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new IVersionManagerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The same steps as for created notices, with only the deleted delegate set, so a
                // helper never serves two events.
                helper.m_OnVersionDeletedDelegate = A_1;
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

        public void add_OnVersionRenamed(IVersionManagerEvents_OnVersionRenamedEventHandler A_1)
        {
            IVersionManagerEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new IVersionManagerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnVersionRenamedDelegate = A_1;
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

        private void Init()
        {
            IConnectionPoint point = null;
            // FindConnectionPoint is asked for the point of the event interface with this id. The
            // point it returns is shared by all helpers until the last one is removed.
            Guid riid = new Guid(new byte[] { 
                0xb5, 0x52, 0x62, 0x2f, 1, 0x94, 0x2e, 0x49, 0x81, 0xf8, 0x47, 0xb7, 0x95, 0xa3, 0xf5, 0xcf
             });
            ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = (IConnectionPoint) point;
            // Creating the list here keeps it non-null whenever the connection point is set, which
            // the add methods rely on when they call Add.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void remove_OnVersionCreated(IVersionManagerEvents_OnVersionCreatedEventHandler A_1)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // A null list means no handlers are attached, so the remove does nothing.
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
                        IVersionManagerEvents_SinkHelper helper = (IVersionManagerEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Helpers subscribed for delete or rename have a null created delegate and
                        // are passed over. A match needs an equal delegate, meaning the same
                        // target and method.
                        if ((helper.m_OnVersionCreatedDelegate != null) && (helper.m_OnVersionCreatedDelegate == A_1))
                        {
                            // Removing the item shifts later items down, which does no harm
                            // because the loop breaks right after.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before removal. For example, with one helper count
                            // is 1, so the list is now empty; the connection point is released and
                            // both fields set to null, so the next add runs Init.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // A delegate subscribed twice has two helpers. One remove detaches
                            // only the first one found, so a second remove is needed for the
                            // other.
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

        public void remove_OnVersionDeleted(IVersionManagerEvents_OnVersionDeletedEventHandler A_1)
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
                        IVersionManagerEvents_SinkHelper helper = (IVersionManagerEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // The same matching as for created notices, applied to the deleted
                        // delegate.
                        if ((helper.m_OnVersionDeletedDelegate != null) && (helper.m_OnVersionDeletedDelegate == A_1))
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

        public void remove_OnVersionRenamed(IVersionManagerEvents_OnVersionRenamedEventHandler A_1)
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
                        IVersionManagerEvents_SinkHelper helper = (IVersionManagerEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_OnVersionRenamedDelegate != null) && (helper.m_OnVersionRenamedDelegate == A_1))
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
