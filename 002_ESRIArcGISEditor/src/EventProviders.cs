/*
 * The parts of the event providers that their files leave out: each provider implements the events of
 * its _Event interface with its add_ and remove_ methods, and has the cleanup that its Dispose runs as
 * Finalize: every sink helper still advised is unadvised with its cookie, and the connection point is
 * let go, as after the last remove_ call.
 */
#pragma warning disable 465 // a method named Finalize, as Dispose calls it

namespace ESRI.ArcGIS.Editor
{
    internal sealed partial class IEditEvents_EventProvider
    {
        /// <summary>
        /// Each line explicitly implements one IEditEvents_Event event, so these events exist only
        /// when the provider is used through that interface. Adding a handler passes it to the
        /// matching add_ method, removing one passes it to remove_, and nothing else happens here.
        /// The fourteen names match, in order, the IEditEvents methods of FeatureSnapClass.
        /// </summary>
        event IEditEvents_OnSelectionChangedEventHandler IEditEvents_Event.OnSelectionChanged { add { add_OnSelectionChanged(value); } remove { remove_OnSelectionChanged(value); } }
        event IEditEvents_OnCurrentLayerChangedEventHandler IEditEvents_Event.OnCurrentLayerChanged { add { add_OnCurrentLayerChanged(value); } remove { remove_OnCurrentLayerChanged(value); } }
        event IEditEvents_OnCurrentTaskChangedEventHandler IEditEvents_Event.OnCurrentTaskChanged { add { add_OnCurrentTaskChanged(value); } remove { remove_OnCurrentTaskChanged(value); } }
        event IEditEvents_OnSketchModifiedEventHandler IEditEvents_Event.OnSketchModified { add { add_OnSketchModified(value); } remove { remove_OnSketchModified(value); } }
        event IEditEvents_OnSketchFinishedEventHandler IEditEvents_Event.OnSketchFinished { add { add_OnSketchFinished(value); } remove { remove_OnSketchFinished(value); } }
        event IEditEvents_AfterDrawSketchEventHandler IEditEvents_Event.AfterDrawSketch { add { add_AfterDrawSketch(value); } remove { remove_AfterDrawSketch(value); } }
        event IEditEvents_OnStartEditingEventHandler IEditEvents_Event.OnStartEditing { add { add_OnStartEditing(value); } remove { remove_OnStartEditing(value); } }
        event IEditEvents_OnStopEditingEventHandler IEditEvents_Event.OnStopEditing { add { add_OnStopEditing(value); } remove { remove_OnStopEditing(value); } }
        event IEditEvents_OnConflictsDetectedEventHandler IEditEvents_Event.OnConflictsDetected { add { add_OnConflictsDetected(value); } remove { remove_OnConflictsDetected(value); } }
        event IEditEvents_OnUndoEventHandler IEditEvents_Event.OnUndo { add { add_OnUndo(value); } remove { remove_OnUndo(value); } }
        event IEditEvents_OnRedoEventHandler IEditEvents_Event.OnRedo { add { add_OnRedo(value); } remove { remove_OnRedo(value); } }
        event IEditEvents_OnCreateFeatureEventHandler IEditEvents_Event.OnCreateFeature { add { add_OnCreateFeature(value); } remove { remove_OnCreateFeature(value); } }
        event IEditEvents_OnChangeFeatureEventHandler IEditEvents_Event.OnChangeFeature { add { add_OnChangeFeature(value); } remove { remove_OnChangeFeature(value); } }
        event IEditEvents_OnDeleteFeatureEventHandler IEditEvents_Event.OnDeleteFeature { add { add_OnDeleteFeature(value); } remove { remove_OnDeleteFeature(value); } }

        /// <summary>
        /// This is an ordinary private method named Finalize, not a destructor. It does not
        /// override Object.Finalize, so the garbage collector never runs it, and it takes effect
        /// only when called.
        /// </summary>
        void Finalize()
        {
            // Runs Release under the provider's own monitor, so it cannot overlap other code that
            // locks the same instance. Both fields go by ref because Release sets them to null, so
            // a second call finds a null connection point and returns at once. While
            // m_ConnectionPoint is set, m_aEventSinkHelpers must be non-null, and each helper in
            // it must have a public m_dwCookie field holding an int, or the loop throws.
            lock (this) EventProviderCleanup.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class IEditEvents2_EventProvider
    {
        /// <summary>
        /// The ten IEditEvents2_Event events, each forwarded to its own add_ and remove_ pair in
        /// the same way as in the provider above.
        /// </summary>
        event IEditEvents2_OnCurrentZChangedEventHandler IEditEvents2_Event.OnCurrentZChanged { add { add_OnCurrentZChanged(value); } remove { remove_OnCurrentZChanged(value); } }
        event IEditEvents2_OnVertexMovedEventHandler IEditEvents2_Event.OnVertexMoved { add { add_OnVertexMoved(value); } remove { remove_OnVertexMoved(value); } }
        event IEditEvents2_OnVertexAddedEventHandler IEditEvents2_Event.OnVertexAdded { add { add_OnVertexAdded(value); } remove { remove_OnVertexAdded(value); } }
        event IEditEvents2_OnVertexDeletedEventHandler IEditEvents2_Event.OnVertexDeleted { add { add_OnVertexDeleted(value); } remove { remove_OnVertexDeleted(value); } }
        event IEditEvents2_BeforeStopEditingEventHandler IEditEvents2_Event.BeforeStopEditing { add { add_BeforeStopEditing(value); } remove { remove_BeforeStopEditing(value); } }
        event IEditEvents2_OnAbortEventHandler IEditEvents2_Event.OnAbort { add { add_OnAbort(value); } remove { remove_OnAbort(value); } }
        event IEditEvents2_OnStartOperationEventHandler IEditEvents2_Event.OnStartOperation { add { add_OnStartOperation(value); } remove { remove_OnStartOperation(value); } }
        event IEditEvents2_BeforeStopOperationEventHandler IEditEvents2_Event.BeforeStopOperation { add { add_BeforeStopOperation(value); } remove { remove_BeforeStopOperation(value); } }
        event IEditEvents2_OnStopOperationEventHandler IEditEvents2_Event.OnStopOperation { add { add_OnStopOperation(value); } remove { remove_OnStopOperation(value); } }
        event IEditEvents2_OnSaveEditsEventHandler IEditEvents2_Event.OnSaveEdits { add { add_OnSaveEdits(value); } remove { remove_OnSaveEdits(value); } }

        void Finalize()
        {
            // If an Unadvise call throws inside Release, the exception leaves before the
            // connection point is released and before the fields are nulled, so both fields keep
            // their values; the lock is still let go.
            lock (this) EventProviderCleanup.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class IEditEvents3_EventProvider
    {
        /// <summary>
        /// The only IEditEvents3_Event event. It is a separate event from AfterDrawSketch, which
        /// belongs to IEditEvents_EventProvider.
        /// </summary>
        event IEditEvents3_BeforeDrawSketchEventHandler IEditEvents3_Event.BeforeDrawSketch { add { add_BeforeDrawSketch(value); } remove { remove_BeforeDrawSketch(value); } }

        void Finalize()
        {
            // The same cleanup as the other providers. It uses this provider's own fields, so
            // releasing one provider leaves the others' connection points alone.
            lock (this) EventProviderCleanup.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class IEditEvents4_EventProvider
    {
        /// <summary>
        /// The three IEditEvents4_Event events, forwarded to their add_ and remove_ methods.
        /// </summary>
        event IEditEvents4_OnUseGroundToGridChangedEventHandler IEditEvents4_Event.OnUseGroundToGridChanged { add { add_OnUseGroundToGridChanged(value); } remove { remove_OnUseGroundToGridChanged(value); } }
        event IEditEvents4_OnAngularCorrectionOffsetChangedEventHandler IEditEvents4_Event.OnAngularCorrectionOffsetChanged { add { add_OnAngularCorrectionOffsetChanged(value); } remove { remove_OnAngularCorrectionOffsetChanged(value); } }
        event IEditEvents4_OnDistanceCorrectionFactorChangedEventHandler IEditEvents4_Event.OnDistanceCorrectionFactorChanged { add { add_OnDistanceCorrectionFactorChanged(value); } remove { remove_OnDistanceCorrectionFactorChanged(value); } }

        void Finalize()
        {
            // Release calls ReleaseComObject only when the connection point is a COM object. Any
            // other implementation is simply dropped by setting the field to null.
            lock (this) EventProviderCleanup.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class IEditEvents5_EventProvider
    {
        /// <summary>
        /// The six IEditEvents5_Event events, covering templates, vertex selection and the shape
        /// constructor, each with its own add_ and remove_ pair.
        /// </summary>
        event IEditEvents5_OnCurrentTemplateChangedEventHandler IEditEvents5_Event.OnCurrentTemplateChanged { add { add_OnCurrentTemplateChanged(value); } remove { remove_OnCurrentTemplateChanged(value); } }
        event IEditEvents5_OnTemplatesRemovedEventHandler IEditEvents5_Event.OnTemplatesRemoved { add { add_OnTemplatesRemoved(value); } remove { remove_OnTemplatesRemoved(value); } }
        event IEditEvents5_OnTemplatesAddedEventHandler IEditEvents5_Event.OnTemplatesAdded { add { add_OnTemplatesAdded(value); } remove { remove_OnTemplatesAdded(value); } }
        event IEditEvents5_OnTemplateModifiedEventHandler IEditEvents5_Event.OnTemplateModified { add { add_OnTemplateModified(value); } remove { remove_OnTemplateModified(value); } }
        event IEditEvents5_OnVertexSelectionChangedEventHandler IEditEvents5_Event.OnVertexSelectionChanged { add { add_OnVertexSelectionChanged(value); } remove { remove_OnVertexSelectionChanged(value); } }
        event IEditEvents5_OnShapeConstructorChangedEventHandler IEditEvents5_Event.OnShapeConstructorChanged { add { add_OnShapeConstructorChanged(value); } remove { remove_OnShapeConstructorChanged(value); } }

        void Finalize()
        {
            // A call after cleanup is harmless, because Release returns at once once
            // m_ConnectionPoint is null.
            lock (this) EventProviderCleanup.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class IEditToolEvents_EventProvider
    {
        /// <summary>
        /// The three IEditToolEvents_Event events, forwarded to their add_ and remove_ methods.
        /// </summary>
        event IEditToolEvents_OnBeginMoveEventHandler IEditToolEvents_Event.OnBeginMove { add { add_OnBeginMove(value); } remove { remove_OnBeginMove(value); } }
        event IEditToolEvents_OnMoveEventHandler IEditToolEvents_Event.OnMove { add { add_OnMove(value); } remove { remove_OnMove(value); } }
        event IEditToolEvents_OnFinishMoveEventHandler IEditToolEvents_Event.OnFinishMove { add { add_OnFinishMove(value); } remove { remove_OnFinishMove(value); } }

        void Finalize()
        {
            // The sink helpers are unadvised in list order, each with the cookie read from its
            // m_dwCookie field through reflection.
            lock (this) EventProviderCleanup.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ISelectionEvents_EventProvider
    {
        /// <summary>
        /// The SelectionChanged event of ISelectionEvents_Event, the same interface and delegate
        /// type that FeatureInspectorClass declares its extern SelectionChanged with.
        /// </summary>
        event ISelectionEvents_SelectionChangedEventHandler ISelectionEvents_Event.SelectionChanged { add { add_SelectionChanged(value); } remove { remove_SelectionChanged(value); } }

        void Finalize()
        {
            // Locks the provider itself, so Release cannot overlap any other code that locks the
            // same instance.
            lock (this) EventProviderCleanup.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class ITraverseWindowEvents_EventProvider
    {
        /// <summary>
        /// The twelve ITraverseWindowEvents_Event events, each forwarded to its own add_ and
        /// remove_ pair.
        /// </summary>
        event ITraverseWindowEvents_OnChangeCourseTypeEventHandler ITraverseWindowEvents_Event.OnChangeCourseType { add { add_OnChangeCourseType(value); } remove { remove_OnChangeCourseType(value); } }
        event ITraverseWindowEvents_OnSetFocusToMeasureEventHandler ITraverseWindowEvents_Event.OnSetFocusToMeasure { add { add_OnSetFocusToMeasure(value); } remove { remove_OnSetFocusToMeasure(value); } }
        event ITraverseWindowEvents_OnChangeCurveParameterEventHandler ITraverseWindowEvents_Event.OnChangeCurveParameter { add { add_OnChangeCurveParameter(value); } remove { remove_OnChangeCurveParameter(value); } }
        event ITraverseWindowEvents_OnChangeTurnDirectionEventHandler ITraverseWindowEvents_Event.OnChangeTurnDirection { add { add_OnChangeTurnDirection(value); } remove { remove_OnChangeTurnDirection(value); } }
        event ITraverseWindowEvents_OnChangeCurveDirectionTypeEventHandler ITraverseWindowEvents_Event.OnChangeCurveDirectionType { add { add_OnChangeCurveDirectionType(value); } remove { remove_OnChangeCurveDirectionType(value); } }
        event ITraverseWindowEvents_OnAddCourseEventHandler ITraverseWindowEvents_Event.OnAddCourse { add { add_OnAddCourse(value); } remove { remove_OnAddCourse(value); } }
        event ITraverseWindowEvents_OnLoadTraverseEventHandler ITraverseWindowEvents_Event.OnLoadTraverse { add { add_OnLoadTraverse(value); } remove { remove_OnLoadTraverse(value); } }
        event ITraverseWindowEvents_OnSetStartPointEventHandler ITraverseWindowEvents_Event.OnSetStartPoint { add { add_OnSetStartPoint(value); } remove { remove_OnSetStartPoint(value); } }
        event ITraverseWindowEvents_OnSetFinishPointEventHandler ITraverseWindowEvents_Event.OnSetFinishPoint { add { add_OnSetFinishPoint(value); } remove { remove_OnSetFinishPoint(value); } }
        event ITraverseWindowEvents_OnActivateEventHandler ITraverseWindowEvents_Event.OnActivate { add { add_OnActivate(value); } remove { remove_OnActivate(value); } }
        event ITraverseWindowEvents_OnDeactivateEventHandler ITraverseWindowEvents_Event.OnDeactivate { add { add_OnDeactivate(value); } remove { remove_OnDeactivate(value); } }
        event ITraverseWindowEvents_OnPositionChangedEventHandler ITraverseWindowEvents_Event.OnPositionChanged { add { add_OnPositionChanged(value); } remove { remove_OnPositionChanged(value); } }

        void Finalize()
        {
            // After Release, m_ConnectionPoint and m_aEventSinkHelpers are both null, and the next
            // call finds the null connection point and returns.
            lock (this) EventProviderCleanup.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class IAttributeWindowEvents_EventProvider
    {
        /// <summary>
        /// This OnSelectionChanged belongs to IAttributeWindowEvents_Event and is a different event
        /// from IEditEvents' OnSelectionChanged, despite the shared name. It goes to this
        /// provider's own add_OnSelectionChanged.
        /// </summary>
        event IAttributeWindowEvents_OnSelectionChangedEventHandler IAttributeWindowEvents_Event.OnSelectionChanged { add { add_OnSelectionChanged(value); } remove { remove_OnSelectionChanged(value); } }
        event IAttributeWindowEvents_OnActivateEventHandler IAttributeWindowEvents_Event.OnActivate { add { add_OnActivate(value); } remove { remove_OnActivate(value); } }
        event IAttributeWindowEvents_OnDeactivateEventHandler IAttributeWindowEvents_Event.OnDeactivate { add { add_OnDeactivate(value); } remove { remove_OnDeactivate(value); } }
        event IAttributeWindowEvents_OnPositionChangedEventHandler IAttributeWindowEvents_Event.OnPositionChanged { add { add_OnPositionChanged(value); } remove { remove_OnPositionChanged(value); } }

        void Finalize()
        {
            // Same cleanup again, for the attribute window provider's own connection point and
            // sink helpers.
            lock (this) EventProviderCleanup.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }
}
