/*
 * Connects managed event handlers to the COM connection point of a traverse window event source,
 * through add_/remove_ accessor pairs for twelve events. The constructor only records the source
 * weakly; the first add runs Init, which looks up the connection point and creates the sink list.
 * Every add makes a new sink helper, advises it on the shared connection point and keeps it with
 * its cookie. Every remove finds the first sink holding an equal delegate for its event and
 * unadvises it. When that was the last sink, the remove releases the connection point so that a
 * later add starts over. All adds and removes lock on the instance, so the list and the connection
 * point change one call at a time.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace ESRI.ArcGIS.Editor
{
    internal sealed partial class ITraverseWindowEvents_EventProvider : ITraverseWindowEvents_Event, IDisposable
    {
        /// <summary>
        /// Holds the event source without keeping it alive. Init reads its Target when the first
        /// add arrives, either after construction or after a full release.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per add, in add order. It is null before the first add and null
        /// again after the last sink is removed, and that null is what every remove method tests
        /// before scanning.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null here means there is no live connection. Every add tests it to decide whether Init
        /// must run first, and the last remove sets it back to null after releasing it.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs from the add methods inside the instance lock while m_ConnectionPoint is null, so
        /// it runs once per connection lifetime. It sets up a new connection point and an empty
        /// sink list together.
        /// </summary>
        private void Init()
        {
            // A failed lookup surfaces as an exception from FindConnectionPoint before
            // m_ConnectionPoint is assigned. That leaves the field null, so the next add tries
            // Init again.
            IConnectionPoint spConnectionPoint = null;

            // Get an IConnectionPoint pointer corresponding to ITraverseWindowEvents.
            Guid iidTemp = new Guid("E62F974F-D2BA-460D-BC8E-D6A94C793F77");

            // Ask the container for the connection point.
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(
            ref iidTemp, out spConnectionPoint);

            // Store the connection point pointer.
            m_ConnectionPoint = spConnectionPoint;

            // make our storage for event sink helpers.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes a course-type handler. Adding the same handler twice creates two sinks and
        /// two connections, and each of them needs its own remove call.
        /// </summary>
        public void add_OnChangeCourseType(ITraverseWindowEvents_OnChangeCourseTypeEventHandler A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;
            // Receives the value that Advise hands back. The connection point needs that exact
            // value later to undo this one connection.
            int nCookie;

            // Lock so no one clobbers us.
            lock (this)
            {
                // Initialize if we have to...
                if (m_ConnectionPoint == null) Init();

                // Make a new sink.
                spEventSinkHelper = new ITraverseWindowEvents_SinkHelper();

                nCookie = 0;
                // If Advise throws, the sink is never added to the list, so the list holds only
                // sinks that were advised successfully.
                m_ConnectionPoint.Advise(spEventSinkHelper, out nCookie);
                // The cookie is kept on the sink itself, so a remove can match by delegate and
                // still find the cookie it needs for Unadvise.
                spEventSinkHelper.m_dwCookie = nCookie;
                // Only this event's delegate field is filled, so each sink carries exactly one
                // handler. The remove methods rely on the other fields being unset when they test
                // them for null.
                spEventSinkHelper.m_OnChangeCourseTypeDelegate = (ITraverseWindowEvents_OnChangeCourseTypeEventHandler)A_1;
                // The list order is the order in which remove scans, so the earliest matching add
                // is the one undone first.
                m_aEventSinkHelpers.Add(spEventSinkHelper);
            }
        }

        /// <summary>
        /// Undoes one earlier add of an equal handler. A handler that was never added changes
        /// nothing, and neither does a call made after everything was released.
        /// </summary>
        public void remove_OnChangeCourseType(ITraverseWindowEvents_OnChangeCourseTypeEventHandler  A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;

            // Lock so no one clobbers us.
            lock (this)
            {
                // If we've never been initialized, no one can be listening, so...
                if (m_aEventSinkHelpers != null)
                {
                    // Go thru all the sinks till we find the one with the matching delegate.
                    int nCount = m_aEventSinkHelpers.Count;
                    int index = 0;

                    // Skips the do-while body when the list is empty, because the body reads index
                    // 0 without a check. The nCount above is the size before any removal, and the
                    // last-sink test below relies on that.
                    if (index < nCount) do
                    {
                        spEventSinkHelper = (ITraverseWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // The null test passes over sinks made for other events, whose field for
                        // this event was never set. Delegate Equals compares target and method
                        // list, so a handler built again from the same method on the same object
                        // still matches.
                        if (spEventSinkHelper.m_OnChangeCourseTypeDelegate != null &&
                            spEventSinkHelper.m_OnChangeCourseTypeDelegate.Equals(A_1))
                        {
                            // The sink leaves the list before Unadvise, and at most one sink is
                            // removed per call because the loop breaks right after.
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(spEventSinkHelper.m_dwCookie);

                            // If this was the last notification...
                            if (nCount <= 1)
                            {
                                // we can let the connection point go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                // Because nCount is the size before removal, a value of 1 means
                                // the list is now empty. Example: with two handlers added, the
                                // first remove sees 2 and keeps the connection, and the second
                                // sees 1 and releases it.
                                m_ConnectionPoint = null;
                                // Clearing the list as well makes later removes return at once,
                                // and it lets the next add rebuild both through Init.
                                m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match, so a handler that was added twice needs
                            // two remove calls.
                            break;
                        }
                        ++index;
                    }
                    while (index < nCount);
                }
            }
        }

        /// <summary>
        /// Subscribes a focus-to-measure handler through the same steps as course-type changes.
        /// Only the delegate field it fills differs, and that field is what lets the matching
        /// remove tell these sinks apart.
        /// </summary>
        public void add_OnSetFocusToMeasure(ITraverseWindowEvents_OnSetFocusToMeasureEventHandler A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;
            int nCookie;

            // Lock so no one clobbers us.
            lock (this)
            {
                // Initialize if we have to...
                if (m_ConnectionPoint == null) Init();

                // Make a new sink.
                spEventSinkHelper = new ITraverseWindowEvents_SinkHelper();

                nCookie = 0;
                // Each add advises its own sink. Three focus handlers therefore mean three
                // separate connections on the shared connection point, each with its own cookie.
                m_ConnectionPoint.Advise(spEventSinkHelper, out nCookie);
                spEventSinkHelper.m_dwCookie = nCookie;
                spEventSinkHelper.m_OnSetFocusToMeasureDelegate = (ITraverseWindowEvents_OnSetFocusToMeasureEventHandler)A_1;
                m_aEventSinkHelpers.Add(spEventSinkHelper);
            }
        }

        /// <summary>
        /// Scans the shared list, which mixes sinks of all twelve events in add order. Sinks made
        /// for other events fail the null test and are passed over.
        /// </summary>
        public void remove_OnSetFocusToMeasure(ITraverseWindowEvents_OnSetFocusToMeasureEventHandler  A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;

            // Lock so no one clobbers us.
            lock (this)
            {
                // If we've never been initialized, no one can be listening, so...
                if (m_aEventSinkHelpers != null)
                {
                    // Go thru all the sinks till we find the one with the matching delegate.
                    int nCount = m_aEventSinkHelpers.Count;
                    int index = 0;

                    if (index < nCount) do
                    {
                        spEventSinkHelper = (ITraverseWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (spEventSinkHelper.m_OnSetFocusToMeasureDelegate != null &&
                            spEventSinkHelper.m_OnSetFocusToMeasureDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(spEventSinkHelper.m_dwCookie);

                            // If this was the last notification...
                            if (nCount <= 1)
                            {
                                // we can let the connection point go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                // ReleaseComObject drops this provider's reference on the
                                // connection point wrapper. The field is cleared straight after,
                                // so no later call goes through the released wrapper.
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        ++index;
                    }
                    while (index < nCount);
                }
            }
        }

        /// <summary>
        /// Subscribes a curve-parameter handler. If this is the first add since construction or
        /// since the last full release, Init runs first and builds a new list.
        /// </summary>
        public void add_OnChangeCurveParameter(ITraverseWindowEvents_OnChangeCurveParameterEventHandler A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;
            int nCookie;

            // Lock so no one clobbers us.
            lock (this)
            {
                // Initialize if we have to...
                if (m_ConnectionPoint == null) Init();

                // Make a new sink.
                spEventSinkHelper = new ITraverseWindowEvents_SinkHelper();

                nCookie = 0;
                // This is the one connection point found by Init, shared by every event. Only the
                // sink's delegate field decides which handler it carries.
                m_ConnectionPoint.Advise(spEventSinkHelper, out nCookie);
                spEventSinkHelper.m_dwCookie = nCookie;
                spEventSinkHelper.m_OnChangeCurveParameterDelegate = (ITraverseWindowEvents_OnChangeCurveParameterEventHandler)A_1;
                m_aEventSinkHelpers.Add(spEventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one curve-parameter handler. When the list exists but holds no equal
        /// delegate, the loop runs up to nCount and exits without touching the connection.
        /// </summary>
        public void remove_OnChangeCurveParameter(ITraverseWindowEvents_OnChangeCurveParameterEventHandler  A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;

            // Lock so no one clobbers us.
            lock (this)
            {
                // If we've never been initialized, no one can be listening, so...
                if (m_aEventSinkHelpers != null)
                {
                    // Go thru all the sinks till we find the one with the matching delegate.
                    int nCount = m_aEventSinkHelpers.Count;
                    int index = 0;

                    if (index < nCount) do
                    {
                        spEventSinkHelper = (ITraverseWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (spEventSinkHelper.m_OnChangeCurveParameterDelegate != null &&
                            spEventSinkHelper.m_OnChangeCurveParameterDelegate.Equals(A_1))
                        {
                            // The elements after this index shift down by one. That does not
                            // matter, because the loop breaks before it reads another element.
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(spEventSinkHelper.m_dwCookie);

                            // If this was the last notification...
                            if (nCount <= 1)
                            {
                                // we can let the connection point go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        ++index;
                    }
                    while (index < nCount);
                }
            }
        }

        /// <summary>
        /// Subscribes a turn-direction handler. The instance lock stops a concurrent remove from
        /// releasing the connection point between the null test and Advise.
        /// </summary>
        public void add_OnChangeTurnDirection(ITraverseWindowEvents_OnChangeTurnDirectionEventHandler A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;
            int nCookie;

            // Lock so no one clobbers us.
            lock (this)
            {
                // Initialize if we have to...
                if (m_ConnectionPoint == null) Init();

                // Make a new sink.
                spEventSinkHelper = new ITraverseWindowEvents_SinkHelper();

                nCookie = 0;
                m_ConnectionPoint.Advise(spEventSinkHelper, out nCookie);
                spEventSinkHelper.m_dwCookie = nCookie;
                spEventSinkHelper.m_OnChangeTurnDirectionDelegate = (ITraverseWindowEvents_OnChangeTurnDirectionEventHandler)A_1;
                m_aEventSinkHelpers.Add(spEventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one turn-direction handler. It holds the same instance lock as the add
        /// methods, so a remove never sees a list that is still being built.
        /// </summary>
        public void remove_OnChangeTurnDirection(ITraverseWindowEvents_OnChangeTurnDirectionEventHandler  A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;

            // Lock so no one clobbers us.
            lock (this)
            {
                // If we've never been initialized, no one can be listening, so...
                if (m_aEventSinkHelpers != null)
                {
                    // Go thru all the sinks till we find the one with the matching delegate.
                    int nCount = m_aEventSinkHelpers.Count;
                    int index = 0;

                    if (index < nCount) do
                    {
                        spEventSinkHelper = (ITraverseWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (spEventSinkHelper.m_OnChangeTurnDirectionDelegate != null &&
                            spEventSinkHelper.m_OnChangeTurnDirectionDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise takes the cookie saved at add time. The sink has already
                            // left the list, so no later search can reach it.
                            m_ConnectionPoint.Unadvise(spEventSinkHelper.m_dwCookie);

                            // If this was the last notification...
                            if (nCount <= 1)
                            {
                                // we can let the connection point go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        ++index;
                    }
                    while (index < nCount);
                }
            }
        }

        /// <summary>
        /// Subscribes a curve-direction-type handler. The cookie and then the handler are both
        /// stored on the sink that was just advised.
        /// </summary>
        public void add_OnChangeCurveDirectionType(ITraverseWindowEvents_OnChangeCurveDirectionTypeEventHandler A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;
            int nCookie;

            // Lock so no one clobbers us.
            lock (this)
            {
                // Initialize if we have to...
                if (m_ConnectionPoint == null) Init();

                // Make a new sink.
                spEventSinkHelper = new ITraverseWindowEvents_SinkHelper();

                nCookie = 0;
                m_ConnectionPoint.Advise(spEventSinkHelper, out nCookie);
                spEventSinkHelper.m_dwCookie = nCookie;
                spEventSinkHelper.m_OnChangeCurveDirectionTypeDelegate = (ITraverseWindowEvents_OnChangeCurveDirectionTypeEventHandler)A_1;
                m_aEventSinkHelpers.Add(spEventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one curve-direction-type handler. The search starts at index 0, so if the
        /// same handler was added twice, the earlier sink is the one removed.
        /// </summary>
        public void remove_OnChangeCurveDirectionType(ITraverseWindowEvents_OnChangeCurveDirectionTypeEventHandler  A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;

            // Lock so no one clobbers us.
            lock (this)
            {
                // If we've never been initialized, no one can be listening, so...
                if (m_aEventSinkHelpers != null)
                {
                    // Go thru all the sinks till we find the one with the matching delegate.
                    int nCount = m_aEventSinkHelpers.Count;
                    int index = 0;

                    if (index < nCount) do
                    {
                        spEventSinkHelper = (ITraverseWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (spEventSinkHelper.m_OnChangeCurveDirectionTypeDelegate != null &&
                            spEventSinkHelper.m_OnChangeCurveDirectionTypeDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(spEventSinkHelper.m_dwCookie);

                            // If this was the last notification...
                            if (nCount <= 1)
                            {
                                // we can let the connection point go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        ++index;
                    }
                    while (index < nCount);
                }
            }
        }

        /// <summary>
        /// Subscribes an added-course handler. No check is made for an existing equal handler, so
        /// every call grows the list by one.
        /// </summary>
        public void add_OnAddCourse(ITraverseWindowEvents_OnAddCourseEventHandler A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;
            int nCookie;

            // Lock so no one clobbers us.
            lock (this)
            {
                // Initialize if we have to...
                if (m_ConnectionPoint == null) Init();

                // Make a new sink.
                spEventSinkHelper = new ITraverseWindowEvents_SinkHelper();

                nCookie = 0;
                m_ConnectionPoint.Advise(spEventSinkHelper, out nCookie);
                spEventSinkHelper.m_dwCookie = nCookie;
                spEventSinkHelper.m_OnAddCourseDelegate = (ITraverseWindowEvents_OnAddCourseEventHandler)A_1;
                m_aEventSinkHelpers.Add(spEventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one added-course handler. On a match the list shrinks by exactly one;
        /// otherwise it stays unchanged.
        /// </summary>
        public void remove_OnAddCourse(ITraverseWindowEvents_OnAddCourseEventHandler  A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;

            // Lock so no one clobbers us.
            lock (this)
            {
                // If we've never been initialized, no one can be listening, so...
                if (m_aEventSinkHelpers != null)
                {
                    // Go thru all the sinks till we find the one with the matching delegate.
                    int nCount = m_aEventSinkHelpers.Count;
                    int index = 0;

                    if (index < nCount) do
                    {
                        spEventSinkHelper = (ITraverseWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (spEventSinkHelper.m_OnAddCourseDelegate != null &&
                            spEventSinkHelper.m_OnAddCourseDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(spEventSinkHelper.m_dwCookie);

                            // If this was the last notification...
                            if (nCount <= 1)
                            {
                                // we can let the connection point go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        ++index;
                    }
                    while (index < nCount);
                }
            }
        }

        /// <summary>
        /// Subscribes a traverse-load handler. Init is keyed on m_ConnectionPoint, and the last
        /// remove clears that field together with the list, so a new add after a full release
        /// rebuilds both.
        /// </summary>
        public void add_OnLoadTraverse(ITraverseWindowEvents_OnLoadTraverseEventHandler A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;
            int nCookie;

            // Lock so no one clobbers us.
            lock (this)
            {
                // Initialize if we have to...
                if (m_ConnectionPoint == null) Init();

                // Make a new sink.
                spEventSinkHelper = new ITraverseWindowEvents_SinkHelper();

                nCookie = 0;
                m_ConnectionPoint.Advise(spEventSinkHelper, out nCookie);
                spEventSinkHelper.m_dwCookie = nCookie;
                spEventSinkHelper.m_OnLoadTraverseDelegate = (ITraverseWindowEvents_OnLoadTraverseEventHandler)A_1;
                m_aEventSinkHelpers.Add(spEventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one traverse-load handler. With a single sink in the list, nCount is 1, so
        /// a match both empties the list and releases the connection point.
        /// </summary>
        public void remove_OnLoadTraverse(ITraverseWindowEvents_OnLoadTraverseEventHandler  A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;

            // Lock so no one clobbers us.
            lock (this)
            {
                // If we've never been initialized, no one can be listening, so...
                if (m_aEventSinkHelpers != null)
                {
                    // Go thru all the sinks till we find the one with the matching delegate.
                    int nCount = m_aEventSinkHelpers.Count;
                    int index = 0;

                    if (index < nCount) do
                    {
                        spEventSinkHelper = (ITraverseWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (spEventSinkHelper.m_OnLoadTraverseDelegate != null &&
                            spEventSinkHelper.m_OnLoadTraverseDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(spEventSinkHelper.m_dwCookie);

                            // If this was the last notification...
                            if (nCount <= 1)
                            {
                                // we can let the connection point go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        ++index;
                    }
                    while (index < nCount);
                }
            }
        }

        /// <summary>
        /// Subscribes a start-point handler. A new sink object is created on every call and is not
        /// reused across events or handlers.
        /// </summary>
        public void add_OnSetStartPoint(ITraverseWindowEvents_OnSetStartPointEventHandler A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;
            int nCookie;

            // Lock so no one clobbers us.
            lock (this)
            {
                // Initialize if we have to...
                if (m_ConnectionPoint == null) Init();

                // Make a new sink.
                spEventSinkHelper = new ITraverseWindowEvents_SinkHelper();

                nCookie = 0;
                m_ConnectionPoint.Advise(spEventSinkHelper, out nCookie);
                spEventSinkHelper.m_dwCookie = nCookie;
                spEventSinkHelper.m_OnSetStartPointDelegate = (ITraverseWindowEvents_OnSetStartPointEventHandler)A_1;
                m_aEventSinkHelpers.Add(spEventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one start-point handler. Only the sink's start-point field is compared, so
        /// an equal handler registered for another event is left alone.
        /// </summary>
        public void remove_OnSetStartPoint(ITraverseWindowEvents_OnSetStartPointEventHandler  A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;

            // Lock so no one clobbers us.
            lock (this)
            {
                // If we've never been initialized, no one can be listening, so...
                if (m_aEventSinkHelpers != null)
                {
                    // Go thru all the sinks till we find the one with the matching delegate.
                    int nCount = m_aEventSinkHelpers.Count;
                    int index = 0;

                    if (index < nCount) do
                    {
                        spEventSinkHelper = (ITraverseWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (spEventSinkHelper.m_OnSetStartPointDelegate != null &&
                            spEventSinkHelper.m_OnSetStartPointDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(spEventSinkHelper.m_dwCookie);

                            // If this was the last notification...
                            if (nCount <= 1)
                            {
                                // we can let the connection point go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        ++index;
                    }
                    while (index < nCount);
                }
            }
        }

        /// <summary>
        /// Subscribes a finish-point handler. The cast to the handler type is an identity
        /// conversion, because A_1 already has that type.
        /// </summary>
        public void add_OnSetFinishPoint(ITraverseWindowEvents_OnSetFinishPointEventHandler A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;
            int nCookie;

            // Lock so no one clobbers us.
            lock (this)
            {
                // Initialize if we have to...
                if (m_ConnectionPoint == null) Init();

                // Make a new sink.
                spEventSinkHelper = new ITraverseWindowEvents_SinkHelper();

                nCookie = 0;
                m_ConnectionPoint.Advise(spEventSinkHelper, out nCookie);
                spEventSinkHelper.m_dwCookie = nCookie;
                spEventSinkHelper.m_OnSetFinishPointDelegate = (ITraverseWindowEvents_OnSetFinishPointEventHandler)A_1;
                m_aEventSinkHelpers.Add(spEventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one finish-point handler. Example: with sinks [activate, finish, finish], a
        /// call for the finish handler skips index 0 on the null test and removes index 1.
        /// </summary>
        public void remove_OnSetFinishPoint(ITraverseWindowEvents_OnSetFinishPointEventHandler  A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;

            // Lock so no one clobbers us.
            lock (this)
            {
                // If we've never been initialized, no one can be listening, so...
                if (m_aEventSinkHelpers != null)
                {
                    // Go thru all the sinks till we find the one with the matching delegate.
                    int nCount = m_aEventSinkHelpers.Count;
                    int index = 0;

                    if (index < nCount) do
                    {
                        spEventSinkHelper = (ITraverseWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (spEventSinkHelper.m_OnSetFinishPointDelegate != null &&
                            spEventSinkHelper.m_OnSetFinishPointDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(spEventSinkHelper.m_dwCookie);

                            // If this was the last notification...
                            if (nCount <= 1)
                            {
                                // we can let the connection point go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        ++index;
                    }
                    while (index < nCount);
                }
            }
        }

        /// <summary>
        /// Subscribes an activation handler through a new sink of its own, even when other events
        /// already have sinks on the same connection point.
        /// </summary>
        public void add_OnActivate(ITraverseWindowEvents_OnActivateEventHandler A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;
            int nCookie;

            // Lock so no one clobbers us.
            lock (this)
            {
                // Initialize if we have to...
                if (m_ConnectionPoint == null) Init();

                // Make a new sink.
                spEventSinkHelper = new ITraverseWindowEvents_SinkHelper();

                nCookie = 0;
                m_ConnectionPoint.Advise(spEventSinkHelper, out nCookie);
                spEventSinkHelper.m_dwCookie = nCookie;
                spEventSinkHelper.m_OnActivateDelegate = (ITraverseWindowEvents_OnActivateEventHandler)A_1;
                m_aEventSinkHelpers.Add(spEventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one activation handler. If nothing was ever added to this provider,
        /// m_aEventSinkHelpers is still null and the whole body is skipped.
        /// </summary>
        public void remove_OnActivate(ITraverseWindowEvents_OnActivateEventHandler  A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;

            // Lock so no one clobbers us.
            lock (this)
            {
                // If we've never been initialized, no one can be listening, so...
                if (m_aEventSinkHelpers != null)
                {
                    // Go thru all the sinks till we find the one with the matching delegate.
                    int nCount = m_aEventSinkHelpers.Count;
                    int index = 0;

                    if (index < nCount) do
                    {
                        spEventSinkHelper = (ITraverseWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (spEventSinkHelper.m_OnActivateDelegate != null &&
                            spEventSinkHelper.m_OnActivateDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(spEventSinkHelper.m_dwCookie);

                            // If this was the last notification...
                            if (nCount <= 1)
                            {
                                // we can let the connection point go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        ++index;
                    }
                    while (index < nCount);
                }
            }
        }

        /// <summary>
        /// Subscribes a deactivation handler. Advise runs inside the lock, so the COM call finishes
        /// before any other add or remove can go ahead.
        /// </summary>
        public void add_OnDeactivate(ITraverseWindowEvents_OnDeactivateEventHandler A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;
            int nCookie;

            // Lock so no one clobbers us.
            lock (this)
            {
                // Initialize if we have to...
                if (m_ConnectionPoint == null) Init();

                // Make a new sink.
                spEventSinkHelper = new ITraverseWindowEvents_SinkHelper();

                nCookie = 0;
                m_ConnectionPoint.Advise(spEventSinkHelper, out nCookie);
                spEventSinkHelper.m_dwCookie = nCookie;
                spEventSinkHelper.m_OnDeactivateDelegate = (ITraverseWindowEvents_OnDeactivateEventHandler)A_1;
                m_aEventSinkHelpers.Add(spEventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one deactivation handler. The full release happens only when this removal
        /// empties the whole list, not when the last deactivation handler goes while other events
        /// still have sinks.
        /// </summary>
        public void remove_OnDeactivate(ITraverseWindowEvents_OnDeactivateEventHandler  A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;

            // Lock so no one clobbers us.
            lock (this)
            {
                // If we've never been initialized, no one can be listening, so...
                if (m_aEventSinkHelpers != null)
                {
                    // Go thru all the sinks till we find the one with the matching delegate.
                    int nCount = m_aEventSinkHelpers.Count;
                    int index = 0;

                    if (index < nCount) do
                    {
                        spEventSinkHelper = (ITraverseWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (spEventSinkHelper.m_OnDeactivateDelegate != null &&
                            spEventSinkHelper.m_OnDeactivateDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(spEventSinkHelper.m_dwCookie);

                            // If this was the last notification...
                            if (nCount <= 1)
                            {
                                // we can let the connection point go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        ++index;
                    }
                    while (index < nCount);
                }
            }
        }

        /// <summary>
        /// Subscribes a position-change handler, the last of the twelve events, with its own sink
        /// and cookie like the rest.
        /// </summary>
        public void add_OnPositionChanged(ITraverseWindowEvents_OnPositionChangedEventHandler A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;
            int nCookie;

            // Lock so no one clobbers us.
            lock (this)
            {
                // Initialize if we have to...
                if (m_ConnectionPoint == null) Init();

                // Make a new sink.
                spEventSinkHelper = new ITraverseWindowEvents_SinkHelper();

                nCookie = 0;
                m_ConnectionPoint.Advise(spEventSinkHelper, out nCookie);
                spEventSinkHelper.m_dwCookie = nCookie;
                spEventSinkHelper.m_OnPositionChangedDelegate = (ITraverseWindowEvents_OnPositionChangedEventHandler)A_1;
                m_aEventSinkHelpers.Add(spEventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one position-change handler. Like every remove, it scans by index up to the
        /// count taken at entry, and its break means the shifted indices are never read.
        /// </summary>
        public void remove_OnPositionChanged(ITraverseWindowEvents_OnPositionChangedEventHandler  A_1)
        {
            ITraverseWindowEvents_SinkHelper spEventSinkHelper;

            // Lock so no one clobbers us.
            lock (this)
            {
                // If we've never been initialized, no one can be listening, so...
                if (m_aEventSinkHelpers != null)
                {
                    // Go thru all the sinks till we find the one with the matching delegate.
                    int nCount = m_aEventSinkHelpers.Count;
                    int index = 0;

                    if (index < nCount) do
                    {
                        spEventSinkHelper = (ITraverseWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (spEventSinkHelper.m_OnPositionChangedDelegate != null &&
                            spEventSinkHelper.m_OnPositionChangedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(spEventSinkHelper.m_dwCookie);

                            // If this was the last notification...
                            if (nCount <= 1)
                            {
                                // we can let the connection point go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        ++index;
                    }
                    while (index < nCount);
                }
            }
        }

        /// <summary>
        /// Records the source and does no more; no connection point is looked up until the first
        /// add. The cast throws InvalidCastException when A_1 is not a connection point container.
        /// </summary>
        public ITraverseWindowEvents_EventProvider(object A_1)
        {
            IConnectionPointContainer spConnectionPointContainer = (IConnectionPointContainer)A_1;
            // With trackResurrection false, the reference stops resolving once the source is
            // collected, so the provider does not lengthen the source's lifetime.
            m_wkConnectionPointContainer = new WeakReference(spConnectionPointContainer, false);
        }

        /// <summary>
        /// Runs the class's Finalize cleanup directly, then tells the runtime not to call it again
        /// during collection, so the cleanup happens once.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

    }
}
