/*
 * Declares seven COM classes of the ArcGIS editor so .NET code can hold them and call them through
 * their interfaces. Each class is marked ComImport, and the runtime uses its Guid as the CLSID.
 * Every method and property getter is an extern InternalCall with no managed body, so each call is
 * marshalled to the COM object, and a failing HRESULT comes back as an exception. ClassInterface
 * None means the classes expose no class interface of their own, so callers reach the members
 * through the listed interfaces. Six of the classes carry TypeLibTypeFlags.FCanCreate;
 * EnumDimensionStyleClass does not.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Shape constructor whose members are those of IShapeConstructor. Creating it with new asks
    /// COM for the class with this CLSID, so the class must be registered, or construction throws.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("08E3E93E-05E5-4231-A1F2-01AF3C8EEFFA")]
    public class EndPointArcConstructorClass : EndPointArcConstructor, IShapeConstructor
    {
        /// <summary>
        /// This is the only member of the class that takes the IEditor. A null editor crosses as a
        /// null interface pointer, and the COM object decides how to handle it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IEditor pEditor);
        /// <summary>
        /// Activate and Deactivate take and return nothing, so the caller sees a problem only as an
        /// exception from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Activate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Deactivate();
        /// <summary>
        /// The three mouse handlers share one signature: button, shift state, X and Y. All four are
        /// plain 32-bit ints passed through unchanged, so callers must supply values in the units
        /// the COM object expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnMouseDown([In] int Button, [In] int shift, [In] int X, [In] int Y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnMouseMove([In] int Button, [In] int shift, [In] int X, [In] int Y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnMouseUp([In] int Button, [In] int shift, [In] int X, [In] int Y);
        /// <summary>
        /// keyState and shift cross as ints with no conversion. OnKeyUp below has the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnKeyDown([In] int keyState, [In] int shift);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnKeyUp([In] int keyState, [In] int shift);
        /// <summary>
        /// The only member here that returns a value. The COM boolean comes back as a .NET bool,
        /// and what true means is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnContextMenu([In] int X, [In] int Y);
        /// <summary>
        /// The device context handle is typed as a 32-bit int. ComAliasName only records the type
        /// library alias OLE_HANDLE and does not change how the value is marshalled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Refresh([In, ComAliasName("esriSystem.OLE_HANDLE")] int hdc);
        /// <summary>
        /// The point crosses as an IPoint interface pointer. Clone and allowUndo are two flags
        /// whose effect is up to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddPoint([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [In] bool Clone, [In] bool allowUndo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SketchModified();
    }

    /// <summary>
    /// Enumerator of dimension styles. Unlike the other six classes, its TypeLibType does not carry
    /// FCanCreate. It names the Carto IEnumDimensionStyle with a full namespace, while its base
    /// EnumDimensionStyle is named without one.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("C6873E8D-9007-4223-8F05-7E77622A07A6")]
    public class EnumDimensionStyleClass : EnumDimensionStyle, ESRI.ArcGIS.Carto.IEnumDimensionStyle
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Reset();
        /// <summary>
        /// The return attribute makes the IDimensionStyle arrive as an interface pointer wrapped
        /// for .NET; a null pointer arrives as null. What Next returns after the last style is
        /// decided by the COM object, as is where Reset above places the enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Carto.IDimensionStyle Next();
    }

    /// <summary>
    /// Object inspector that also acts as a connection point container and as an IObjectClassEvents
    /// sink. ComSourceInterfaces lists ISelectionEvents as the interface it raises events on, and
    /// the class implements ISelectionEvents_Event for .NET subscribers.
    /// </summary>
    [ComImport, ComSourceInterfaces(typeof(ESRI.ArcGIS.Carto.ISelectionEvents)), Guid("6278B130-3858-11D2-84C7-0000F875B9C6"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class FeatureInspectorClass : FeatureInspector, IObjectInspector, ISelectionEvents_Event, IExtendedObjectInspector, IObjectInspectorPanel, ESRI.ArcGIS.Display.IConnectionPointContainer, ESRI.ArcGIS.Geodatabase.IObjectClassEvents
    {
        /// <summary>
        /// The rows to show arrive as an IEnumRow and the editor as an IEditor, both as interface
        /// pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Inspect([In, MarshalAs(UnmanagedType.Interface)] IEnumRow objects, [In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
        /// <summary>
        /// The source row crosses as an IRow interface pointer. Copy returns nothing, so any result
        /// stays inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Copy([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IRow srcRow);
        /// <summary>
        /// These two members come from the Display library's IConnectionPointContainer. Out
        /// parameters marked Interface are filled with wrapped interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnumConnectionPoints([MarshalAs(UnmanagedType.Interface)] out ESRI.ArcGIS.Display.IEnumConnectionPoints ppEnum);
        /// <summary>
        /// riid goes by ref, so COM receives a pointer to the caller's Guid. ppCP receives the
        /// connection point for that interface id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FindConnectionPoint([In] ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out ESRI.ArcGIS.Display.IConnectionPoint ppCP);
        /// <summary>
        /// OnCreate, OnDelete and OnChange are the IObjectClassEvents notifications, each given the
        /// affected IObject. They are public rather than explicit, so C# matches them to the
        /// interface by name and signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnDelete([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnChange([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

        /// <summary>
        /// The class's only event. Its delegate type belongs to ISelectionEvents_Event, the
        /// interface that ISelectionEvents_EventProvider also implements, forwarding this event to
        /// add_SelectionChanged and remove_SelectionChanged.
        /// </summary>
        public virtual extern event ISelectionEvents_SelectionChangedEventHandler SelectionChanged;
    }

    /// <summary>
    /// Snap agent that implements several interfaces whose members share names. Explicit
    /// implementations give ISnapAgent its own Snap and Name, IPersistStream its own GetClassID,
    /// and IExtension its own Name. It also implements IEditEvents directly, with one method for
    /// each of the fourteen events of IEditEvents_EventProvider.
    /// </summary>
    [ComImport, Guid("5E81B7CA-CE16-11D0-802D-0000F8037368"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class FeatureSnapClass : FeatureSnap, IFeatureSnapAgent2, ISnapAgent, ESRI.ArcGIS.esriSystem.IPersist, ESRI.ArcGIS.esriSystem.IPersistStream, ESRI.ArcGIS.esriSystem.IExtension, ISnapAgentFeedback, IEditEvents, ESRI.ArcGIS.Geodatabase.IObjectClassEvents
    {
        /// <summary>
        /// Serves every listed interface that declares Snap with this signature, except ISnapAgent,
        /// which has the explicit Snap below. geom and point cross as interface pointers and
        /// tolerance as a double; the bool result comes back converted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Snap([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry geom, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [In] double tolerance);
        /// <summary>
        /// Explicit, so this Name can be read only through an ISnapAgent reference. The marshaller
        /// turns the returned BSTR into a .NET string and frees it.
        /// </summary>
        extern string ISnapAgent.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Runs whenever the object is held as ISnapAgent. Calls made through other interfaces that
        /// declare Snap go to the public method above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool ISnapAgent.Snap([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry geom, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [In] double tolerance);
        /// <summary>
        /// The public GetClassID serves IPersist, and the explicit one below serves IPersistStream.
        /// Both fill a Guid through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ESRI.ArcGIS.esriSystem.IPersistStream.GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsDirty();
        /// <summary>
        /// Load reads the agent's state from an IStream, and Save writes it. Save's fClearDirty is
        /// passed as an int flag, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// _ULARGE_INTEGER is the unsigned 64-bit size structure, returned through the out
        /// parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetSizeMax(out ESRI.ArcGIS.esriSystem._ULARGE_INTEGER pcbSize);
        /// <summary>
        /// Explicit like ISnapAgent.Name, so each interface's Name reaches its own method and
        /// neither can be read from a plain FeatureSnapClass reference.
        /// </summary>
        extern string ESRI.ArcGIS.esriSystem.IExtension.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// initializationData is an object marshalled as a VARIANT. It is passed by ref but marked
        /// In, so it is marshalled into the call only, and changes made by the COM object are not
        /// copied back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Startup([In, MarshalAs(UnmanagedType.Struct)] ref object initializationData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Shutdown();
        /// <summary>
        /// From here through OnDeleteFeature are the fourteen IEditEvents methods, in the same
        /// order as the events of IEditEvents_EventProvider.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnSelectionChanged();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnCurrentLayerChanged();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnCurrentTaskChanged();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnSketchModified();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnSketchFinished();
        /// <summary>
        /// The only IEditEvents method here that gets an argument other than an IObject or a bool:
        /// the IDisplay, passed as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AfterDrawSketch([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay pDpy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnStartEditing();
        /// <summary>
        /// save is the only argument of this notification and crosses as a COM boolean.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnStopEditing([In] bool save);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnConflictsDetected();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnUndo();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnRedo();
        /// <summary>
        /// Feature-level IEditEvents methods. OnCreate, OnDelete and OnChange below take the same
        /// IObject but belong to IObjectClassEvents, so this object receives both sets of calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnCreateFeature([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnChangeFeature([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnDeleteFeature([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnDelete([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnChange([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
    }

    /// <summary>
    /// Annotation constructor with ISupportErrorInfo. Unlike the two dimension constructors, it
    /// starts with an IEditor, its StartFeedback takes only a point, and it has UpdateFeedback and
    /// key handlers.
    /// </summary>
    [ComImport, Guid("857A8190-CBDC-4254-B93C-5C61B8D1A771"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class FollowFeatureAnnoConstructorClass : FollowFeatureAnnoConstructor, IAnnotationConstructor, ESRI.ArcGIS.esriSystem.ISupportErrorInfo
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Startup([In, MarshalAs(UnmanagedType.Interface)] IEditor pEditor);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Shutdown();
        /// <summary>
        /// The returned IDisplayFeedback comes back wrapped for .NET, and a null pointer comes back
        /// as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Display.IDisplayFeedback CreateFeedback();
        /// <summary>
        /// StartFeedback, AddFeedbackPoint, UpdateFeedback and StopFeedback each pass straight
        /// through. Any order they must be called in is enforced, if at all, inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddFeedbackPoint([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateFeedback();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopFeedback();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnKeyDown([In] int keyState, [In] int shift);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnKeyUp([In] int keyState, [In] int shift);
        /// <summary>
        /// Gets the annotation feature and the sketch geometry as interface pointers, and returns
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void BeforeStoreAnnotation([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IAnnotationFeature annotationFeature, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry sketchGeometry);
        /// <summary>
        /// riid goes by ref, so COM receives a pointer to the caller's interface id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);
    }

    /// <summary>
    /// Aligned dimension constructor. Its members match FreeLinearConstructorClass one for one, in
    /// the same order. The two classes differ only in their Guid, so that COM class is what decides
    /// how each builds a dimension.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("6D4EB6A0-A2C1-4595-B25A-54A77D267A36")]
    public class FreeAlignedConstructorClass : FreeAlignedConstructor, IDimensionConstructor, ESRI.ArcGIS.esriSystem.ISupportErrorInfo
    {
        /// <summary>
        /// The dimension feature, the geometry and the style all cross as interface pointers.
        /// Nothing comes back except an exception on a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConstructDimension([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDimensionFeature feature, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry Geometry, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDimensionStyle style);
        /// <summary>
        /// Starts with an IDimensionEditExtension rather than the IEditor that the annotation
        /// constructor above takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Startup([In, MarshalAs(UnmanagedType.Interface)] IDimensionEditExtension extension);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Display.IDisplayFeedback CreateFeedback();
        /// <summary>
        /// Feedback can start from a point with StartFeedback or from an existing shape with
        /// StartFeedbackFromShape. Both calls take the dimension style.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDimensionStyle style);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddFeedbackPoint([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopFeedback();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartFeedbackFromShape([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry shape, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDimensionStyle style);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);
    }

    /// <summary>
    /// Linear dimension constructor with the same member list as FreeAlignedConstructorClass. A
    /// change to IDimensionConstructor means both classes must be changed alike.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("A0192A90-F100-4CF3-857E-89A2D7C94AC9")]
    public class FreeLinearConstructorClass : FreeLinearConstructor, IDimensionConstructor, ESRI.ArcGIS.esriSystem.ISupportErrorInfo
    {
        /// <summary>
        /// Same parameters as the aligned ConstructDimension: feature, geometry and style, all as
        /// interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConstructDimension([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDimensionFeature feature, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry Geometry, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDimensionStyle style);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Startup([In, MarshalAs(UnmanagedType.Interface)] IDimensionEditExtension extension);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Display.IDisplayFeedback CreateFeedback();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDimensionStyle style);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddFeedbackPoint([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopFeedback();
        /// <summary>
        /// The shape and the style cross as interface pointers. This is the second way to start
        /// feedback, besides StartFeedback with a point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartFeedbackFromShape([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry shape, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDimensionStyle style);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);
    }
}
