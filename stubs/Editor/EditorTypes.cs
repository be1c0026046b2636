// Stand-in declarations (ArcGIS can't be had here) of ArcObjects types that the interop declarations of 002 use
// and no file holds, written from what those files say of them: only the members they implement or call.

using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
    /// <summary>
    /// These are declared as empty interfaces, unlike the ArcObjects constructors, tools and
    /// windows of the same names, which are classes with their own members.
    /// </summary>
    public interface AlignedConstructor { }
    public interface AngleDistanceConstructor { }
    public interface AnnotationConstructionWindow { }
    public interface AnnotationEditExtension { }
    public interface AnnotationInspector { }
    public interface ArcConstructor { }
    public interface AttributeWindow { }
    public interface AutoCompletePolygonFeatureTool { }
    public interface BezierCurveConstructor { }
    public interface ConflictsWindow { }
    public interface ConstructPointsCommand { }
    public interface ConstructionMiniBar { }
    public interface ContinueFeatureTool { }
    public interface Course { }
    public interface CreateFeatureDockWin { }
    public interface CurvedAnnoConstructor { }
    public interface CutPolygonsTool { }
    public interface DigitizerExtension { }
    public interface DimensionEditExtension { }
    public interface DimensionInspector { }
    public interface DimensionPropertyPage { }
    public interface DimensionStyleDialog { }
    public interface DimensionStyleImportDialog { }
    public interface DistanceConverter { }
    public interface DistanceDistanceConstructor { }
    public interface EditSelection { }
    public interface EditSelectionCache { }
    public interface EditTool { }
    /// <summary>
    /// Editor has no members here, unlike the ArcObjects editor, which exposes the edit session,
    /// its edit operations and its events.
    /// </summary>
    public interface Editor { }
    public interface EndPointArcConstructor { }
    public interface EnumDimensionStyle { }
    public interface FeatureInspector { }
    public interface FeatureSnap { }
    public interface FollowFeatureAnnoConstructor { }
    public interface FreeAlignedConstructor { }
    public interface FreeLinearConstructor { }
    public interface HorizontalAnnoConstructor { }
    public interface IAcceleratorHook { }
    public interface IAnnotationConstructionWindow { }
    public interface IAnnotationEditExtension { }
    public interface IAttributeTransferType { }
    /// <summary>
    /// IAttributeWindow and the other empty interfaces below carry no members here, unlike their
    /// ArcObjects namesakes.
    /// </summary>
    public interface IAttributeWindow { }
    [ComEventInterface(typeof(IAttributeWindowEvents), typeof(IAttributeWindowEvents_EventProvider))]
    public interface IAttributeWindowEvents_Event
    {
        event IAttributeWindowEvents_OnSelectionChangedEventHandler OnSelectionChanged;
        event IAttributeWindowEvents_OnActivateEventHandler OnActivate;
        event IAttributeWindowEvents_OnDeactivateEventHandler OnDeactivate;
        event IAttributeWindowEvents_OnPositionChangedEventHandler OnPositionChanged;
    }
    public interface IDigitizerButtons { }
    public interface IDimensionEditExtension { }
    public interface IDockableWindowDef { }
    public interface IDockableWindowImageDef { }
    public interface IDockableWindowInitialPlacement { }
    public interface IEditAnnotationProperties { }
    public interface IEditAttributeProperties { }
    [ComEventInterface(typeof(IEditEvents2), typeof(IEditEvents2_EventProvider))]
    public interface IEditEvents2_Event
    {
        event IEditEvents2_OnCurrentZChangedEventHandler OnCurrentZChanged;
        event IEditEvents2_OnVertexMovedEventHandler OnVertexMoved;
        event IEditEvents2_OnVertexAddedEventHandler OnVertexAdded;
        event IEditEvents2_OnVertexDeletedEventHandler OnVertexDeleted;
        event IEditEvents2_BeforeStopEditingEventHandler BeforeStopEditing;
        event IEditEvents2_OnAbortEventHandler OnAbort;
        event IEditEvents2_OnStartOperationEventHandler OnStartOperation;
        event IEditEvents2_BeforeStopOperationEventHandler BeforeStopOperation;
        event IEditEvents2_OnStopOperationEventHandler OnStopOperation;
        event IEditEvents2_OnSaveEditsEventHandler OnSaveEdits;
    }
    [ComEventInterface(typeof(IEditEvents3), typeof(IEditEvents3_EventProvider))]
    public interface IEditEvents3_Event
    {
        event IEditEvents3_BeforeDrawSketchEventHandler BeforeDrawSketch;
    }
    [ComEventInterface(typeof(IEditEvents4), typeof(IEditEvents4_EventProvider))]
    public interface IEditEvents4_Event
    {
        event IEditEvents4_OnUseGroundToGridChangedEventHandler OnUseGroundToGridChanged;
        event IEditEvents4_OnAngularCorrectionOffsetChangedEventHandler OnAngularCorrectionOffsetChanged;
        event IEditEvents4_OnDistanceCorrectionFactorChangedEventHandler OnDistanceCorrectionFactorChanged;
    }
    [ComEventInterface(typeof(IEditEvents5), typeof(IEditEvents5_EventProvider))]
    public interface IEditEvents5_Event
    {
        event IEditEvents5_OnCurrentTemplateChangedEventHandler OnCurrentTemplateChanged;
        event IEditEvents5_OnTemplatesRemovedEventHandler OnTemplatesRemoved;
        event IEditEvents5_OnTemplatesAddedEventHandler OnTemplatesAdded;
        event IEditEvents5_OnTemplateModifiedEventHandler OnTemplateModified;
        event IEditEvents5_OnVertexSelectionChangedEventHandler OnVertexSelectionChanged;
        event IEditEvents5_OnShapeConstructorChangedEventHandler OnShapeConstructorChanged;
    }
    [ComEventInterface(typeof(IEditEvents), typeof(IEditEvents_EventProvider))]
    public interface IEditEvents_Event
    {
        event IEditEvents_OnSelectionChangedEventHandler OnSelectionChanged;
        event IEditEvents_OnCurrentLayerChangedEventHandler OnCurrentLayerChanged;
        event IEditEvents_OnCurrentTaskChangedEventHandler OnCurrentTaskChanged;
        event IEditEvents_OnSketchModifiedEventHandler OnSketchModified;
        event IEditEvents_OnSketchFinishedEventHandler OnSketchFinished;
        event IEditEvents_AfterDrawSketchEventHandler AfterDrawSketch;
        event IEditEvents_OnStartEditingEventHandler OnStartEditing;
        event IEditEvents_OnStopEditingEventHandler OnStopEditing;
        event IEditEvents_OnConflictsDetectedEventHandler OnConflictsDetected;
        event IEditEvents_OnUndoEventHandler OnUndo;
        event IEditEvents_OnRedoEventHandler OnRedo;
        event IEditEvents_OnCreateFeatureEventHandler OnCreateFeature;
        event IEditEvents_OnChangeFeatureEventHandler OnChangeFeature;
        event IEditEvents_OnDeleteFeatureEventHandler OnDeleteFeature;
    }
    public interface IEditProperties { }
    public interface IEditProperties2 { }
    public interface IEditProperties3 { }
    public interface IEditProperties4 { }
    public interface IEditProperties5 { }
    public interface IEditTaskSearch { }
    public interface IEditTool { }
    [ComEventInterface(typeof(IEditToolEvents), typeof(IEditToolEvents_EventProvider))]
    public interface IEditToolEvents_Event
    {
        event IEditToolEvents_OnBeginMoveEventHandler OnBeginMove;
        event IEditToolEvents_OnMoveEventHandler OnMove;
        event IEditToolEvents_OnFinishMoveEventHandler OnFinishMove;
    }
    public interface IExtendedObjectInspector { }
    public interface IObjectInspectorPanel { }
    public interface IOperation
    {
        string MenuString { get; }
        bool CanUndo { get; }
        bool CanRedo { get; }
        void Do();
        void Undo();
        void Redo();
    }
    /// <summary>
    /// IPolyline and ISegment are empty and sit in the Editor namespace here, unlike the ArcObjects
    /// interfaces of ESRI.ArcGIS.Geometry, which carry the polyline and segment members.
    /// </summary>
    public interface IPolyline { }
    public interface ISegment { }
    [ComEventInterface(typeof(ESRI.ArcGIS.Carto.ISelectionEvents), typeof(ISelectionEvents_EventProvider))]
    public interface ISelectionEvents_Event
    {
        event ISelectionEvents_SelectionChangedEventHandler SelectionChanged;
    }
    public delegate void ISelectionEvents_SelectionChangedEventHandler();
    public interface IShapeConstructor { }
    public interface IShapeConstructorTool { }
    public interface ISketchOperation { }
    public interface ISketchOperation2
    {
        string MenuString { set; }
        void Start(IEditor Editor);
    }
    public interface ISketchPropertiesWindow { }
    public interface ISnapAgent
    {
        string Name { get; }
        bool Snap(ESRI.ArcGIS.Geometry.IGeometry geom, ESRI.ArcGIS.Geometry.IPoint point, double tolerance);
    }
    public interface ISnapAgentFeedback { }
    public interface ISnapEnvironment { }
    public interface ISnapEnvironment2
    {
        bool SnapPoint(ESRI.ArcGIS.Geometry.IPoint point);
        ESRI.ArcGIS.Editor.esriSnapToleranceUnits SnapToleranceUnits {get;set;}
        double SnapTolerance {get;set;}
        int SnapAgentCount {get;}
        ESRI.ArcGIS.Editor.ISnapAgent this[int index] {get;}
        void ClearSnapAgents();
        void RemoveSnapAgent(int index);
        void AddSnapAgent(ESRI.ArcGIS.Editor.ISnapAgent SnapAgent);
    }
    public interface ISnapEnvironment3
    {
        bool SnapPoint(ESRI.ArcGIS.Geometry.IPoint point);
        ESRI.ArcGIS.Editor.esriSnapToleranceUnits SnapToleranceUnits {get;set;}
        double SnapTolerance {get;set;}
        int SnapAgentCount {get;}
        ESRI.ArcGIS.Editor.ISnapAgent this[int index] {get;}
        void ClearSnapAgents();
        void RemoveSnapAgent(int index);
        void AddSnapAgent(ESRI.ArcGIS.Editor.ISnapAgent SnapAgent);
        bool UseSnapZTolerance {get;set;}
        double SnapZTolerance {get;set;}
    }
    public interface IStandaloneTable { }
    public interface ITraverseAdjustment { }
    public interface ITraverseClosure { }
    public interface ITraverseWindowEvents { }
    [ComEventInterface(typeof(ITraverseWindowEvents), typeof(ITraverseWindowEvents_EventProvider))]
    public interface ITraverseWindowEvents_Event
    {
        event ITraverseWindowEvents_OnChangeCourseTypeEventHandler OnChangeCourseType;
        event ITraverseWindowEvents_OnSetFocusToMeasureEventHandler OnSetFocusToMeasure;
        event ITraverseWindowEvents_OnChangeCurveParameterEventHandler OnChangeCurveParameter;
        event ITraverseWindowEvents_OnChangeTurnDirectionEventHandler OnChangeTurnDirection;
        event ITraverseWindowEvents_OnChangeCurveDirectionTypeEventHandler OnChangeCurveDirectionType;
        event ITraverseWindowEvents_OnAddCourseEventHandler OnAddCourse;
        event ITraverseWindowEvents_OnLoadTraverseEventHandler OnLoadTraverse;
        event ITraverseWindowEvents_OnSetStartPointEventHandler OnSetStartPoint;
        event ITraverseWindowEvents_OnSetFinishPointEventHandler OnSetFinishPoint;
        event ITraverseWindowEvents_OnActivateEventHandler OnActivate;
        event ITraverseWindowEvents_OnDeactivateEventHandler OnDeactivate;
        event ITraverseWindowEvents_OnPositionChangedEventHandler OnPositionChanged;
    }
    public delegate void ITraverseWindowEvents_OnActivateEventHandler();
    public delegate void ITraverseWindowEvents_OnAddCourseEventHandler();
    public delegate void ITraverseWindowEvents_OnChangeCourseTypeEventHandler();
    public delegate void ITraverseWindowEvents_OnChangeCurveDirectionTypeEventHandler();
    public delegate void ITraverseWindowEvents_OnChangeCurveParameterEventHandler(int A_1);
    public delegate void ITraverseWindowEvents_OnChangeTurnDirectionEventHandler();
    public delegate void ITraverseWindowEvents_OnDeactivateEventHandler();
    public delegate void ITraverseWindowEvents_OnLoadTraverseEventHandler();
    public delegate void ITraverseWindowEvents_OnPositionChangedEventHandler();
    public delegate void ITraverseWindowEvents_OnSetFinishPointEventHandler();
    public delegate void ITraverseWindowEvents_OnSetFocusToMeasureEventHandler(int A_1);
    public delegate void ITraverseWindowEvents_OnSetStartPointEventHandler();
    public interface LineFeatureTool { }
    public interface LinearConstructor { }
    public interface MidpointConstructor { }
    public interface MirrorFeaturesTool { }
    public interface PointAtEndOfLineTool { }
    public interface SketchEndPointArcCommand { }
    public interface SketchIntersectionCommand { }
    public interface SketchMidpointCommand { }
    public interface SketchOperation { }
    public interface SketchPointCommand { }
    public interface SketchPropertiesWindow { }
    public interface SketchRightAngleCommand { }
    public interface SketchStraightCommand { }
    public interface SketchTangentCurveCommand { }
    public interface SketchTraceCommand { }
    public interface StraightAnnoConstructor { }
    public interface StraightConstructor { }
    public interface StretchProportionalCommand { }
    public interface TangentCurveConstructor { }
    public interface TraceConstructor { }
    public interface TraverseAdjustment { }
    /// <summary>
    /// These enums have no constants, unlike ArcObjects, where each names its own values, such as
    /// the pixel and map units of the snap tolerance.
    /// </summary>
    public enum esriAdjustmentType { }
    public enum esriConstructionToolbarLocation { }
    public enum esriDockFlags { }
    public enum esriSketchOperationType { }
    public enum esriSnapToleranceUnits { }
    public enum esriVersion { }
}
