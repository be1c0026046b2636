/*
 * Connects managed delegates to the editing notifications of a COM event source. Each subscription
 * creates a new sink object, advises it on the source's connection point, and keeps it in a list
 * together with the cookie that Advise returned. Unsubscribing finds the first sink holding an
 * equal delegate, unadvises it by that cookie and drops it from the list. The connection point is
 * looked up lazily on the first subscription, shared by every event kind, and released only when
 * the last sink of any kind is removed; the next subscription looks it up again. A second sink
 * class implements the extended notification interface and forwards each callback to whichever of
 * its delegate fields is set.
 */
[assembly: global::System.Runtime.InteropServices.ImportedFromTypeLib("ESRI.ArcGIS.Editor")]

namespace ESRI.ArcGIS.Editor
{
    internal sealed partial class IEditEvents_EventProvider : IEditEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Holds only a weak reference, so this provider does not by itself keep the event source
        /// alive. Init reads Target each time the connection point has to be looked up again.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one sink for each successful add call, across all event kinds together. It is null
        /// until the first add, and it is reset to null when the last sink is removed. The remove
        /// methods rely on that null to tell that nothing is subscribed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means the connection point has not been looked up yet, or was released after the
        /// last remove. The add methods test this field, not the list, to decide whether Init must
        /// run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Must run only while the lock is held and no sinks are registered, because it replaces
        /// the list with an empty one. Any cookies left in the old list could then no longer reach
        /// Unadvise.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint lpConnectionPoint = null;
            // Builds the identifier of the outgoing event interface from its 16 bytes.
            // FindConnectionPoint takes it by reference and returns the container's connection
            // point for that interface.
            System.Guid riid = new System.Guid(new byte[] { 0x13, 0x69, 0x27, 0x44, 0xc1, 0x98, 0xd1, 0x11, 0x84, 0x64, 0, 0, 0xf8, 0x75, 0xb9, 0xc6 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)((m_wkConnectionPointContainer.Target))).FindConnectionPoint(ref riid, out lpConnectionPoint);
            // The cast only retypes a value that is already of this type. The result becomes the
            // one connection point used by every event kind below.
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(lpConnectionPoint));
            // Creates a fresh list whenever the connection point is looked up, so after a full
            // teardown it always starts empty.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Registers a handler for selection-changed notifications. Each call advises its own sink,
        /// so adding the same delegate twice gives two separately advised sinks, and each needs its
        /// own remove.
        /// </summary>
        public void add_OnSelectionChanged(IEditEvents_OnSelectionChangedEventHandler A_1)
        {
            try
            {
                // Locks on the provider itself. This serialises every add and remove across all
                // event kinds, because they share one list and one connection point.
                System.Threading.Monitor.Enter(this);
                // Looks up the connection point lazily. After the last remove has released it,
                // this runs again and rebuilds the list.
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                // Advise comes before anything is stored. If it throws, the finally block still
                // releases the lock and the sink never reaches the list, so the list stays as it
                // was.
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                // The cookie names this sink's subscription on the connection point. It is the
                // only handle the remove methods can later pass to Unadvise.
                EventSinkHelper.m_dwCookie = dwCookie;
                // Only this one delegate field is set on the new sink. The matching remove method
                // finds the sink by this field alone.
                EventSinkHelper.m_OnSelectionChangedDelegate = A_1;

                // A sink is added only after Advise succeeded, so every sink in the list holds a
                // cookie from a completed Advise.
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Unregisters one selection-changed handler. If the list is null, or no sink holds an
        /// equal delegate, the method returns without changing anything or raising an error.
        /// </summary>
        public void remove_OnSelectionChanged(IEditEvents_OnSelectionChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    // Reads the count before any removal. The loop breaks right after its only
                    // RemoveAt, so the stale bound is never used to index past the shortened list.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        // Delegate equality compares target, method and invocation list, so a
                        // separately created delegate for the same instance method still matches.
                        // Sinks registered for other events have null here and are skipped.
                        if (EventSinkHelper.m_OnSelectionChangedDelegate != null && EventSinkHelper.m_OnSelectionChangedDelegate.Equals(A_1))
                        {
                            // Drops the sink from the list first, then ends its subscription using
                            // the cookie stored when it was added.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // A count of 1 means the whole list just became empty, across all
                            // event kinds. Example: with one selection sink and one undo sink,
                            // removing the selection handler sees count 2 and keeps the connection
                            // point. Removing the undo handler afterwards sees count 1 and tears
                            // it down.
                            if (count == 1)
                            {
                                // Releases the runtime wrapper's reference to the connection
                                // point. The next add looks it up again through Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Setting the list to null makes later remove calls return at once
                                // until an add runs Init again.
                                m_aEventSinkHelpers = null;
                            }

                            // Only the first matching sink is removed, so a delegate added twice
                            // needs two remove calls.
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Runs even when Advise or Unadvise throws, so the lock is never left held.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a current-layer-changed handler in the same way as the selection handler. It
        /// creates one new sink per call and stores the delegate only in that sink's current-layer
        /// field.
        /// </summary>
        public void add_OnCurrentLayerChanged(IEditEvents_OnCurrentLayerChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                // Shares the connection point with every other event kind. A sink advised here is
                // only told apart later by which delegate field is non-null.
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                EventSinkHelper.m_OnCurrentLayerChangedDelegate = A_1;

                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Matches on the current-layer delegate field only. A handler registered under another
        /// event kind is never removed here, even if it is the same delegate object.
        /// </summary>
        public void remove_OnCurrentLayerChanged(IEditEvents_OnCurrentLayerChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_OnCurrentLayerChangedDelegate != null && EventSinkHelper.m_OnCurrentLayerChangedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Uses the cookie saved at add time. It ends only this sink's
                            // subscription; other sinks on the same connection point stay advised.
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                // Reached only when this was the last sink of any kind, so no
                                // cookie is left that still needs the connection point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Subscribes a current-task-changed handler: one new sink, advised on the shared
        /// connection point, with its cookie and the current-task delegate recorded.
        /// </summary>
        public void add_OnCurrentTaskChanged(IEditEvents_OnCurrentTaskChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                // When this is the first subscription, or the first after a full teardown, Init
                // runs here before Advise needs the connection point.
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                EventSinkHelper.m_OnCurrentTaskChangedDelegate = A_1;

                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes the first sink whose current-task delegate equals the argument. Calling this
        /// with a delegate that was never added has no effect.
        /// </summary>
        public void remove_OnCurrentTaskChanged(IEditEvents_OnCurrentTaskChangedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_OnCurrentTaskChangedDelegate != null && EventSinkHelper.m_OnCurrentTaskChangedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // As in the other removers, teardown depends on the total sink count
                            // before removal, not on how many current-task sinks existed.
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Subscribes a sketch-modified handler. Repeated adds of one delegate stack up as separate
        /// advised sinks.
        /// </summary>
        public void add_OnSketchModified(IEditEvents_OnSketchModifiedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                // The out parameter is always written by Advise on success. The zero it starts
                // with is only an initial value and is never stored if Advise fails.
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                EventSinkHelper.m_OnSketchModifiedDelegate = A_1;

                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one sketch-modified subscription, matched by delegate equality on the
        /// sketch-modified field.
        /// </summary>
        public void remove_OnSketchModified(IEditEvents_OnSketchModifiedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_OnSketchModifiedDelegate != null && EventSinkHelper.m_OnSketchModifiedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Removing from the list before Unadvise keeps the list and the loop
                            // bound in step, since the loop exits right after this block.
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Subscribes a sketch-finished handler on the shared connection point through a new sink.
        /// </summary>
        public void add_OnSketchFinished(IEditEvents_OnSketchFinishedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                EventSinkHelper.m_OnSketchFinishedDelegate = A_1;

                // The list order follows subscription order, which is also the order the remover
                // scans in, so the oldest equal registration is removed first.
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes the oldest sketch-finished sink whose delegate equals the argument, and tears
        /// down the connection point if that emptied the list.
        /// </summary>
        public void remove_OnSketchFinished(IEditEvents_OnSketchFinishedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_OnSketchFinishedDelegate != null && EventSinkHelper.m_OnSketchFinishedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // Example: with three sinks registered in total, this check sees 3, so
                            // the connection point and list are kept even after this removal.
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Subscribes a handler for the after-draw-sketch notification, following the same
        /// advise-then-record sequence.
        /// </summary>
        public void add_AfterDrawSketch(IEditEvents_AfterDrawSketchEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                // Only the after-draw-sketch field is filled. The other delegate fields on this
                // sink keep their initial values.
                EventSinkHelper.m_AfterDrawSketchDelegate = A_1;

                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one after-draw-sketch subscription. Sinks registered for other notifications are
        /// skipped because this field is null on them.
        /// </summary>
        public void remove_AfterDrawSketch(IEditEvents_AfterDrawSketchEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_AfterDrawSketchDelegate != null && EventSinkHelper.m_AfterDrawSketchDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                // Releases the wrapper's reference to the connection point, and
                                // the next line clears the field so the next add runs Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Subscribes a start-editing handler, creating and advising a dedicated sink for it.
        /// </summary>
        public void add_OnStartEditing(IEditEvents_OnStartEditingEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                // Stores the handler after the cookie, so a sink in the list always has both set.
                EventSinkHelper.m_OnStartEditingDelegate = A_1;

                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes the first start-editing sink with an equal delegate, unadvising it by its stored
        /// cookie.
        /// </summary>
        public void remove_OnStartEditing(IEditEvents_OnStartEditingEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_OnStartEditingDelegate != null && EventSinkHelper.m_OnStartEditingDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                // Reached only when the list held a single sink before this
                                // removal.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Subscribes a stop-editing handler through a new sink on the shared connection point.
        /// </summary>
        public void add_OnStopEditing(IEditEvents_OnStopEditingEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                // Each Advise returns a distinct cookie for this sink, and the remover later
                // passes that same value to Unadvise.
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                EventSinkHelper.m_OnStopEditingDelegate = A_1;

                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one stop-editing subscription by delegate equality, leaving every other
        /// registration in place.
        /// </summary>
        public void remove_OnStopEditing(IEditEvents_OnStopEditingEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_OnStopEditingDelegate != null && EventSinkHelper.m_OnStopEditingDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // The list is discarded together with the connection point, so the
                                // next add starts from a fresh, empty list.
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
        /// Subscribes a conflicts-detected handler, one new advised sink per call.
        /// </summary>
        public void add_OnConflictsDetected(IEditEvents_OnConflictsDetectedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                EventSinkHelper.m_OnConflictsDetectedDelegate = A_1;

                // The sink is recorded only after Advise succeeded and both cookie and delegate
                // are set.
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes the first conflicts-detected sink with an equal delegate. With no match, neither
        /// the list nor the connection point changes.
        /// </summary>
        public void remove_OnConflictsDetected(IEditEvents_OnConflictsDetectedEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_OnConflictsDetectedDelegate != null && EventSinkHelper.m_OnConflictsDetectedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise receives the cookie Advise returned for this exact sink,
                            // not one belonging to another event kind.
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Subscribes an undo handler through a new sink on the shared connection point.
        /// </summary>
        public void add_OnUndo(IEditEvents_OnUndoEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                // The undo delegate is the only field this sink carries for matching on removal.
                EventSinkHelper.m_OnUndoDelegate = A_1;

                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one undo subscription, matched by delegate equality on the undo field.
        /// </summary>
        public void remove_OnUndo(IEditEvents_OnUndoEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_OnUndoDelegate != null && EventSinkHelper.m_OnUndoDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // Teardown follows the shared count. Example: one remaining undo sink
                            // and nothing else gives count 1 and releases the connection point.
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Subscribes a redo handler in the same advise-then-record sequence.
        /// </summary>
        public void add_OnRedo(IEditEvents_OnRedoEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                // Only the redo field is assigned on this sink.
                EventSinkHelper.m_OnRedoDelegate = A_1;

                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes the first redo sink with an equal delegate, then breaks, so later equal
        /// registrations remain until removed separately.
        /// </summary>
        public void remove_OnRedo(IEditEvents_OnRedoEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_OnRedoDelegate != null && EventSinkHelper.m_OnRedoDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Clearing the list here makes a later remove of any kind return
                                // without doing anything until a new add runs Init.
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
        /// Subscribes a create-feature handler through a new sink on the shared connection point.
        /// </summary>
        public void add_OnCreateFeature(IEditEvents_OnCreateFeatureEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                // Stores the create-feature delegate that the remover matches on.
                EventSinkHelper.m_OnCreateFeatureDelegate = A_1;

                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one create-feature subscription by delegate equality.
        /// </summary>
        public void remove_OnCreateFeature(IEditEvents_OnCreateFeatureEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_OnCreateFeatureDelegate != null && EventSinkHelper.m_OnCreateFeatureDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // Uses the count taken before removal, so 1 here means the list is now
                            // empty.
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Subscribes a change-feature handler, one advised sink per call.
        /// </summary>
        public void add_OnChangeFeature(IEditEvents_OnChangeFeatureEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                // Only the change-feature field is set on this sink.
                EventSinkHelper.m_OnChangeFeatureDelegate = A_1;

                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes the first change-feature sink holding an equal delegate.
        /// </summary>
        public void remove_OnChangeFeature(IEditEvents_OnChangeFeatureEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_OnChangeFeatureDelegate != null && EventSinkHelper.m_OnChangeFeatureDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                // Reached only after the very last sink of any kind was removed.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Subscribes a delete-feature handler in the same way as every other add method.
        /// </summary>
        public void add_OnDeleteFeature(IEditEvents_OnDeleteFeatureEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();

                IEditEvents_SinkHelper EventSinkHelper = new IEditEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
                EventSinkHelper.m_dwCookie = dwCookie;
                // Stores the delete-feature delegate, which is the only key for removal.
                EventSinkHelper.m_OnDeleteFeatureDelegate = A_1;

                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one delete-feature subscription. An unknown delegate or a null list leaves
        /// everything unchanged.
        /// </summary>
        public void remove_OnDeleteFeature(IEditEvents_OnDeleteFeatureEventHandler A_1)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IEditEvents_SinkHelper EventSinkHelper = (IEditEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSinkHelper.m_OnDeleteFeatureDelegate != null && EventSinkHelper.m_OnDeleteFeatureDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // After this, both shared fields are null, the same state as a
                                // provider that has never had a subscription.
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
        /// Casts the argument to the connection point container at once, so an object without that
        /// interface fails here with an invalid cast rather than on the first add. No connection
        /// point is looked up until the first add.
        /// </summary>
        public IEditEvents_EventProvider(object A_1)
        {
            // With trackResurrection false, the weak reference stops tracking the object once it
            // has been finalised.
            m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(A_1)), false);
        }

        /// <summary>
        /// Calls the provider's Finalize directly, then tells the garbage collector not to call the
        /// finaliser again for this instance.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}

namespace ESRI.ArcGIS.Editor {
    /// <summary>
    /// Sink for the extended editing interface: the event source calls its IEditEvents2 methods,
    /// and each method forwards to its delegate field when that field is set.
    /// ClassInterfaceType.None exposes only the implemented interface to COM, with no generated
    /// class interface, and FHidden marks the type as hidden in the type library.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IEditEvents2_SinkHelper : IEditEvents2 {
        /// <summary>
        /// Each delegate field is public and assigned from outside after construction. A field left
        /// null turns the matching callback into a no-op.
        /// </summary>
        public IEditEvents2_OnCurrentZChangedEventHandler m_OnCurrentZChangedDelegate;
        public IEditEvents2_OnVertexMovedEventHandler m_OnVertexMovedDelegate;
        public IEditEvents2_OnVertexAddedEventHandler m_OnVertexAddedDelegate;
        public IEditEvents2_OnVertexDeletedEventHandler m_OnVertexDeletedDelegate;
        public IEditEvents2_BeforeStopEditingEventHandler m_BeforeStopEditingDelegate;
        public IEditEvents2_OnAbortEventHandler m_OnAbortDelegate;
        public IEditEvents2_OnStartOperationEventHandler m_OnStartOperationDelegate;
        public IEditEvents2_BeforeStopOperationEventHandler m_BeforeStopOperationDelegate;
        public IEditEvents2_OnStopOperationEventHandler m_OnStopOperationDelegate;
        public IEditEvents2_OnSaveEditsEventHandler m_OnSaveEditsDelegate;
        /// <summary>
        /// Holds the cookie returned when this sink is advised, so its subscription can later be
        /// ended with Unadvise. It is 0 until assigned.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Takes no arguments and returns nothing. With no handler stored, the notification is
        /// ignored.
        /// </summary>
        public void OnCurrentZChanged() {
            if (m_OnCurrentZChangedDelegate != null) {
                m_OnCurrentZChangedDelegate();
            }
        }
        /// <summary>
        /// Passes the point on unchanged, so the handler receives the same COM object reference the
        /// event source sent.
        /// </summary>
        public void OnVertexMoved(ESRI.ArcGIS.Geometry.IPoint A_1) {
            if (m_OnVertexMovedDelegate != null) {
                m_OnVertexMovedDelegate(A_1);
            }
        }
        /// <summary>
        /// Forwards the added vertex's point as received, and does nothing when no handler is set.
        /// </summary>
        public void OnVertexAdded(ESRI.ArcGIS.Geometry.IPoint A_1) {
            if (m_OnVertexAddedDelegate != null) {
                m_OnVertexAddedDelegate(A_1);
            }
        }
        /// <summary>
        /// Forwards the deleted vertex's point in the same way as the moved and added callbacks.
        /// </summary>
        public void OnVertexDeleted(ESRI.ArcGIS.Geometry.IPoint A_1) {
            if (m_OnVertexDeletedDelegate != null) {
                m_OnVertexDeletedDelegate(A_1);
            }
        }
        /// <summary>
        /// Forwards the flag from the event source as it is; this sink gives it no meaning of its
        /// own.
        /// </summary>
        public void BeforeStopEditing(bool A_1) {
            if (m_BeforeStopEditingDelegate != null) {
                m_BeforeStopEditingDelegate(A_1);
            }
        }
        /// <summary>
        /// Argument-free forward to the abort handler, skipped when none is set.
        /// </summary>
        public void OnAbort() {
            if (m_OnAbortDelegate != null) {
                m_OnAbortDelegate();
            }
        }
        /// <summary>
        /// Forwards the start-operation notification. The null check keeps an unused sink from
        /// throwing back into the event source.
        /// </summary>
        public void OnStartOperation() {
            if (m_OnStartOperationDelegate != null) {
                m_OnStartOperationDelegate();
            }
        }
        /// <summary>
        /// Forwards the before-stop-operation notification when a handler is present.
        /// </summary>
        public void BeforeStopOperation() {
            if (m_BeforeStopOperationDelegate != null) {
                m_BeforeStopOperationDelegate();
            }
        }
        /// <summary>
        /// Forwards the stop-operation notification when a handler is present.
        /// </summary>
        public void OnStopOperation() {
            if (m_OnStopOperationDelegate != null) {
                m_OnStopOperationDelegate();
            }
        }
        /// <summary>
        /// Forwards the save-edits notification, the last of the ten relayed callbacks.
        /// </summary>
        public void OnSaveEdits() {
            if (m_OnSaveEditsDelegate != null) {
                m_OnSaveEditsDelegate();
            }
        }
        /// <summary>
        /// Internal, so sinks are created only within this assembly. A new sink has every delegate
        /// null and its cookie at 0, so it ignores every callback until a field is assigned.
        /// </summary>
        internal IEditEvents2_SinkHelper() {
            this.m_dwCookie = default(int);
            this.m_OnCurrentZChangedDelegate = null;
            this.m_OnVertexMovedDelegate = null;
            this.m_OnVertexAddedDelegate = null;
            this.m_OnVertexDeletedDelegate = null;
            this.m_BeforeStopEditingDelegate = null;
            this.m_OnAbortDelegate = null;
            this.m_OnStartOperationDelegate = null;
            this.m_BeforeStopOperationDelegate = null;
            this.m_OnStopOperationDelegate = null;
            this.m_OnSaveEditsDelegate = null;
        }
    }
}
