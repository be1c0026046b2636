/*
 * Lets managed code drive a native COM editor object. Every method and property accessor is an
 * extern InternalCall stub, so the runtime sends each call to the native object's vtable slot for
 * the interface that member belongs to, converting arguments as the MarshalAs attributes say. Many
 * names appear more than once: once as a public member and again as explicit implementations for
 * IEditor2, IEditor3, IEditSketch2, IEditSketch3, ISnapEnvironment2 and ISnapEnvironment3. Which
 * slot a call reaches therefore depends on the static type of the reference the caller holds.
 * Failing HRESULTs come back as exceptions, and the events at the end are raised by the native
 * object through the source interfaces named on the class.
 */
namespace ESRI.ArcGIS.Editor {
    
    
    /// <summary>
    /// ComImport makes new EditorClass() create the native object through COM activation, using the
    /// class identifier in the Guid attribute. The result is a runtime-callable wrapper with no
    /// fields of its own, so all state lives in the native instance. The source-interface string
    /// lists five event interfaces, separated by null characters and ended by a double null; it is
    /// what backs the events declared at the bottom. ClassInterfaceType.None means no class
    /// interface is exposed, so the object is reached only through the interfaces in the base list.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F8842F20-BB23-11D0-802B-0000F8037368")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("ESRI.ArcGIS.Editor.IEditEvents\0ESRI.ArcGIS.Editor.IEditEvents2\0ESRI.ArcGIS.Edito" +
        "r.IEditEvents3\0ESRI.ArcGIS.Editor.IEditEvents4\0ESRI.ArcGIS.Editor.IEditEvents5" +
        "\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class EditorClass : ESRI.ArcGIS.Editor.Editor, IEditor, IEditEvents_Event, IEditor2, IEditor3, IEditSketch, IEditSketch2, IEditSketch3, ESRI.ArcGIS.esriSystem.IExtension, ESRI.ArcGIS.Carto.IActiveViewEvents, ISnapEnvironment, ISnapEnvironment2, ISnapEnvironment3, IEditLayers, IEditProperties, IEditProperties2, IEditProperties3, IEditProperties4, IEditProperties5, IAttributeTransferType, ESRI.ArcGIS.esriSystem.IExtensionManager, ESRI.ArcGIS.esriSystem.IExtensionAccelerators, ESRI.ArcGIS.esriSystem.IPersist, ESRI.ArcGIS.esriSystem.IPersistStream, ESRI.ArcGIS.esriSystem.ISupportErrorInfo, IEditAnnotationProperties, IEditAttributeProperties, IEditTaskSearch, IEditorZ, IEditEvents2_Event, IEditEvents3_Event, IEditEvents4_Event, IEditEvents5_Event {
        
        /// <summary>
        /// Public, so it can be called straight on an EditorClass variable. It also serves as the
        /// implementation for any listed interface with a matching member that has no explicit
        /// version here. Calls made through IEditor2 or IEditor3 references go to their own
        /// explicit declarations further down instead. The workspace crosses as an interface
        /// pointer, and a null reference is sent as a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void StartEditing([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IWorkspace workspace);

        /// <summary>
        /// In COM interop signatures a bool marshals by default as a 16-bit VARIANT_BOOL, so true
        /// arrives natively as -1 and false as 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void StopEditing([System.Runtime.InteropServices.In()] bool saveChanges);

        /// <summary>
        /// The bool is the native method's retval parameter, converted back from VARIANT_BOOL,
        /// while the runtime consumes the HRESULT. A native failure therefore shows up as an
        /// exception and never as a false result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool HasEdits();

        /// <summary>
        /// The wrapper keeps no state between calls, so any rule about calling this before the
        /// abort or stop calls below is enforced by the native object alone. A rule broken there
        /// comes back to managed code only as an exception from the failing call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void StartOperation();

        /// <summary>
        /// Same forwarding pattern as its neighbours: with no parameters and no result, the only
        /// effect visible to managed code is an exception when the native side fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void AbortOperation();

        /// <summary>
        /// menuText is converted into a BSTR that the marshaler allocates before the call and frees
        /// right after it, so the native side has to copy the text if it keeps it. A null string is
        /// sent as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void StopOperation([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string menuText);

        /// <summary>
        /// Whatever record this call acts on is held by the native object, since nothing in this
        /// class stores operations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void UndoOperation();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void RedoOperation();

        /// <summary>
        /// Enabled is passed by value as a VARIANT_BOOL. The In attribute only states the
        /// direction, because a by-value bool is never copied back anyway.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void EnableUndoRedo([System.Runtime.InteropServices.In()] bool Enabled);

        /// <summary>
        /// The events at the bottom are fired by the native object, so any effect this flag has on
        /// when managed handlers run is decided natively; handlers are simply invoked whenever the
        /// native side fires.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void DelayEvents([System.Runtime.InteropServices.In()] bool delay);

        /// <summary>
        /// This overload takes a UID interface and is chosen when the argument's static type is
        /// UID. The later FindExtension overload takes object and marshals it as a VARIANT, so the
        /// same UID held in an object-typed variable binds to that one instead. The returned
        /// IExtension is wrapped in a runtime-callable wrapper, and a null native pointer becomes
        /// null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.esriSystem.IExtension FindExtension([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.UID extensionID);

        /// <summary>
        /// The point goes in as an interface pointer and the returned IGeometry comes back wrapped.
        /// The runtime keys wrappers on COM identity, so returning an object it already wraps
        /// yields the existing wrapper rather than a new one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.Geometry.IGeometry CreateSearchShape([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        /// <summary>
        /// The result is an IEnumFeature interface, not a .NET collection. It has no GetEnumerator,
        /// so foreach cannot walk it directly and items are read through the interface's own
        /// members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.Geodatabase.IEnumFeature SearchSelection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        /// <summary>
        /// hdc is a plain 32-bit int. ComAliasName only records the type-library alias OLE_HANDLE
        /// as metadata and does not change marshaling, so a device-context handle has to be passed
        /// as its value cast to int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void InvertAgent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint loc, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("esriSystem.OLE_HANDLE")] int hdc);

        /// <summary>
        /// Explicit and getter-only, so it is readable only through an IEditor2-typed reference
        /// such as ((IEditor2)editor).Parent, and assigning to it does not compile.
        /// </summary>
        extern ESRI.ArcGIS.Framework.AppRef IEditor2.Parent {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        /// <summary>
        /// IEditor's own EditState is explicit too, so even the base editor interface needs a cast
        /// to read it. The enum crosses the boundary as its underlying integer, and a value outside
        /// the declared members still arrives unchanged rather than failing.
        /// </summary>
        extern ESRI.ArcGIS.Editor.esriEditState IEditor.EditState {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        /// <summary>
        /// This is a separate vtable slot from the IEditor getter above. The two are not linked in
        /// managed code; each read is its own native call through its own interface.
        /// </summary>
        extern ESRI.ArcGIS.Editor.esriEditState IEditor2.EditState {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        /// <summary>
        /// Every read is a fresh native call because nothing is cached here. Two reads that return
        /// the same native map give back the same wrapper instance, since wrappers are keyed on COM
        /// identity.
        /// </summary>
        extern ESRI.ArcGIS.Carto.IMap IEditor2.Map {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        /// <summary>
        /// Returned as an IScreenDisplay interface pointer and wrapped the same way as Map. Read it
        /// into a local when it is needed many times in a row, because each property read is a
        /// separate round trip.
        /// </summary>
        extern ESRI.ArcGIS.Display.IScreenDisplay IEditor2.Display {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        extern ESRI.ArcGIS.Geodatabase.IWorkspace IEditor2.EditWorkspace {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        extern ESRI.ArcGIS.Geodatabase.IWorkspace IEditor2.ScratchWorkspace {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        /// <summary>
        /// Explicit twin of the public StartEditing. It is a distinct declaration with its own
        /// marshaling attributes, so editing the attributes on one does not change the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor2.StartEditing([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IWorkspace workspace);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor2.StopEditing([System.Runtime.InteropServices.In()] bool saveChanges);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool IEditor2.HasEdits();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor2.StartOperation();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor2.AbortOperation();

        /// <summary>
        /// Handles menuText the same way as the public StopOperation: a BSTR allocated for the call
        /// and freed right after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor2.StopOperation([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string menuText);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor2.UndoOperation();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor2.RedoOperation();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor2.EnableUndoRedo([System.Runtime.InteropServices.In()] bool Enabled);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor2.DelayEvents([System.Runtime.InteropServices.In()] bool delay);

        /// <summary>
        /// Returns a new enumerator interface on each read. Nothing in this class ties it to
        /// SelectionCount, so the two are separate native calls that may observe the native state
        /// at different moments.
        /// </summary>
        extern ESRI.ArcGIS.Geodatabase.IEnumFeature IEditor2.EditSelection {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        /// <summary>
        /// A plain 32-bit integer retval. Read it from the same interface as the matching members
        /// when consistency matters, because the IEditor3 version is a different slot.
        /// </summary>
        extern int IEditor2.SelectionCount {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ESRI.ArcGIS.esriSystem.IExtension IEditor2.FindExtension([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.UID extensionID);

        extern int IEditor2.TaskCount {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        /// <summary>
        /// A C# indexer standing in for a parameterized COM property, used as
        /// ((IEditor2)editor)[i]. The index is passed unchanged as a 32-bit int. Any range check is
        /// done by the native side, and a failing HRESULT from it surfaces as an exception.
        /// </summary>
        extern ESRI.ArcGIS.Editor.IEditTask IEditor2.this[[System.Runtime.InteropServices.In()] int index] {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        /// <summary>
        /// Both accessors are explicit. The setter sends the new IEditTask as an interface pointer,
        /// and assigning null sends a null pointer whose treatment is left to the native object.
        /// </summary>
        extern ESRI.ArcGIS.Editor.IEditTask IEditor2.CurrentTask {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;}

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ESRI.ArcGIS.Geometry.IGeometry IEditor2.CreateSearchShape([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ESRI.ArcGIS.Geodatabase.IEnumFeature IEditor2.SearchSelection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor2.InvertAgent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint loc, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("esriSystem.OLE_HANDLE")] int hdc);

        /// <summary>
        /// The returned IAnchorPoint is wrapped like the other interface results, and there is no
        /// setter on this interface.
        /// </summary>
        extern ESRI.ArcGIS.Display.IAnchorPoint IEditor2.SelectionAnchor {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        /// <summary>
        /// A getter with no setter: the IPoint comes back as a wrapped interface pointer, a
        /// separate native call from the IEditor3 Location below.
        /// </summary>
        extern ESRI.ArcGIS.Geometry.IPoint IEditor2.Location {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        /// <summary>
        /// Public entry point. A caller holding an IEditor3 reference reaches the explicit IEditor3
        /// version declared later instead of this one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ResetAuxiliarySelectionAnchorLocation();

        /// <summary>
        /// IEditor3 repeats the IEditor2 members with explicit implementations of its own. Calling
        /// any of them makes the runtime query the native object for IEditor3 first, and if the
        /// object did not support that interface the cast would fail with InvalidCastException
        /// before any call was made.
        /// </summary>
        extern ESRI.ArcGIS.Framework.AppRef IEditor3.Parent {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        extern ESRI.ArcGIS.Editor.esriEditState IEditor3.EditState {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        extern ESRI.ArcGIS.Carto.IMap IEditor3.Map {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        extern ESRI.ArcGIS.Display.IScreenDisplay IEditor3.Display {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        extern ESRI.ArcGIS.Geodatabase.IWorkspace IEditor3.EditWorkspace {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        extern ESRI.ArcGIS.Geodatabase.IWorkspace IEditor3.ScratchWorkspace {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        /// <summary>
        /// Same workspace marshaling as the other StartEditing declarations, but bound to the
        /// IEditor3 slot; it is picked only when the call goes through an IEditor3 reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor3.StartEditing([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IWorkspace workspace);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor3.StopEditing([System.Runtime.InteropServices.In()] bool saveChanges);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool IEditor3.HasEdits();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor3.StartOperation();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor3.AbortOperation();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor3.StopOperation([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string menuText);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor3.UndoOperation();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor3.RedoOperation();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor3.EnableUndoRedo([System.Runtime.InteropServices.In()] bool Enabled);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor3.DelayEvents([System.Runtime.InteropServices.In()] bool delay);

        extern ESRI.ArcGIS.Geodatabase.IEnumFeature IEditor3.EditSelection {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        extern int IEditor3.SelectionCount {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ESRI.ArcGIS.esriSystem.IExtension IEditor3.FindExtension([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.UID extensionID);

        extern int IEditor3.TaskCount {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        /// <summary>
        /// Used as ((IEditor3)editor)[i]. This indexer and the IEditor2 one are independent
        /// declarations that share nothing but their shape.
        /// </summary>
        extern ESRI.ArcGIS.Editor.IEditTask IEditor3.this[[System.Runtime.InteropServices.In()] int index] {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        /// <summary>
        /// The getter and setter each carry their own InternalCall attribute, so both directions go
        /// straight to the native IEditor3 property. The setter's In and Interface attributes pass
        /// the task as an interface pointer.
        /// </summary>
        extern ESRI.ArcGIS.Editor.IEditTask IEditor3.CurrentTask {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;}

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ESRI.ArcGIS.Geometry.IGeometry IEditor3.CreateSearchShape([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ESRI.ArcGIS.Geodatabase.IEnumFeature IEditor3.SearchSelection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor3.InvertAgent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint loc, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("esriSystem.OLE_HANDLE")] int hdc);

        extern ESRI.ArcGIS.Display.IAnchorPoint IEditor3.SelectionAnchor {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        extern ESRI.ArcGIS.Geometry.IPoint IEditor3.Location {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        /// <summary>
        /// Only IEditor3 declares this anchor, so reading it always needs an IEditor3-typed
        /// reference.
        /// </summary>
        extern ESRI.ArcGIS.Display.IAnchorPoint IEditor3.AuxiliarySelectionAnchor {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        /// <summary>
        /// Read and written as a VARIANT_BOOL. The setter's In attribute matches its by-value
        /// direction, so nothing flows back to the caller.
        /// </summary>
        extern bool IEditor3.AuxiliarySelectionAnchorEnabled {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set;}

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditor3.ResetAuxiliarySelectionAnchorLocation();

        /// <summary>
        /// Declared as a method marked SpecialName because C# cannot declare a named property that
        /// takes an argument, so callers write editor.get_Template(i). The index crosses as a
        /// 32-bit int and the template returns as a wrapped interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.Carto.IEditTemplate get_Template([System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// The whole IArray is handed over as one interface pointer rather than element by element.
        /// The marshaler passes the pointer to the caller's array object and does not copy its
        /// contents.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void AddTemplates([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IArray editTemplateArray);

        /// <summary>
        /// The template goes across as an interface pointer. Identity is judged by the native side,
        /// which sees the same COM object the caller holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void RemoveTemplate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IEditTemplate editTemplate);

        /// <summary>
        /// Takes an ILayer, while SetCurrentLayer further down takes IFeatureLayer. The narrower
        /// type there means a layer that is only an ILayer cannot be passed to it without a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void RemoveAllTemplatesInLayer([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.ILayer layer);

        /// <summary>
        /// Inside this declaration the parameter named Map is the argument, not the Map properties
        /// on the editor interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void RemoveAllTemplatesInMap([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IMap Map);

        /// <summary>
        /// Passes a single template interface pointer and returns nothing, so the only managed-side
        /// result is an exception if the native call fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void TemplateModified([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IEditTemplate editTemplate);

        /// <summary>
        /// The point crosses as an interface pointer and allowUndo as a VARIANT_BOOL. Callers
        /// reaching this through IEditSketch2 or IEditSketch3 references use the explicit versions
        /// below, which marshal the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void AddPoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [System.Runtime.InteropServices.In()] bool allowUndo);

        /// <summary>
        /// Parameterless forwarding stub. Any redrawing it causes happens natively and may in turn
        /// raise the sketch-drawing events declared at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void RefreshSketch();

        /// <summary>
        /// No argument and no result. Handlers attached to the events below are invoked only when
        /// the native object fires them, not by this managed call directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void FinishSketch();

        /// <summary>
        /// Parameterless, like FinishSketch. The two are distinct native methods with separate
        /// slots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void FinishSketchPart();

        /// <summary>
        /// Forwards with no arguments. The explicit IEditSketch2 and IEditSketch3 versions below
        /// are separate slots with the same empty signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ModifySketch();

        /// <summary>
        /// Part, Segment and Vertex are getter-only 32-bit integers on IEditSketch2. Each is a
        /// separate native call, so three reads are three round trips and may see different native
        /// states if the sketch changes between them.
        /// </summary>
        extern int IEditSketch2.Part {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        extern int IEditSketch2.Segment {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        extern int IEditSketch2.Vertex {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        /// <summary>
        /// The enum is read and written as its underlying integer. The setter passes any value,
        /// including ones outside the declared members, straight to the native side.
        /// </summary>
        extern ESRI.ArcGIS.Geometry.esriGeometryType IEditSketch2.GeometryType {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set;}

        /// <summary>
        /// The getter returns a wrapped IGeometry and the setter passes one as an interface
        /// pointer, both through IEditSketch2 only.
        /// </summary>
        extern ESRI.ArcGIS.Geometry.IGeometry IEditSketch2.Geometry {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;}

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch2.AddPoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [System.Runtime.InteropServices.In()] bool allowUndo);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch2.RefreshSketch();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch2.FinishSketch();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch2.FinishSketchPart();

        extern ESRI.ArcGIS.Geometry.IPoint IEditSketch2.LastPoint {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch2.ModifySketch();

        /// <summary>
        /// Public and taking only the point. The explicit IEditSketch3 versions further down are
        /// what a caller holding an IEditSketch3 reference reaches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void VertexAdded([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void VertexDeleted([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void VertexMoved([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        /// <summary>
        /// IEditSketch3 redeclares the IEditSketch2 members as its own explicit slots, so casting
        /// to IEditSketch3 makes the runtime query the native object for that interface.
        /// </summary>
        extern int IEditSketch3.Part {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        extern int IEditSketch3.Segment {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        extern int IEditSketch3.Vertex {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        extern ESRI.ArcGIS.Geometry.esriGeometryType IEditSketch3.GeometryType {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set;}

        extern ESRI.ArcGIS.Geometry.IGeometry IEditSketch3.Geometry {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;}

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch3.AddPoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [System.Runtime.InteropServices.In()] bool allowUndo);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch3.RefreshSketch();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch3.FinishSketch();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch3.FinishSketchPart();

        extern ESRI.ArcGIS.Geometry.IPoint IEditSketch3.LastPoint {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch3.ModifySketch();

        /// <summary>
        /// A VARIANT_BOOL in both directions, available only on IEditSketch3.
        /// </summary>
        extern bool IEditSketch3.ZAware {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set;}

        /// <summary>
        /// A double crosses as an 8-byte IEEE value unchanged, so NaN or infinity reach the native
        /// side as they are.
        /// </summary>
        extern double IEditSketch3.CurrentZ {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set;}

        /// <summary>
        /// The getter returns a wrapped IEditSketchExtension and the setter passes one as an
        /// interface pointer; a null assignment is sent as a null pointer.
        /// </summary>
        extern ESRI.ArcGIS.Editor.IEditSketchExtension IEditSketch3.EditSketchExtension {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;}

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch3.VertexAdded([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch3.VertexDeleted([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IEditSketch3.VertexMoved([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        /// <summary>
        /// Another IEditSketch3-only VARIANT_BOOL property, read and written like ZAware.
        /// </summary>
        extern bool IEditSketch3.MAware {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set;}

        /// <summary>
        /// Getter-only; the bool is converted from the native VARIANT_BOOL retval.
        /// </summary>
        extern bool IEditSketch3.PartComplete {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        /// <summary>
        /// Here the parameters named Part and Vertex are plain ints passed by value, not the
        /// IEditSketch2 or IEditSketch3 properties of the same names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool IsVertexSelected([System.Runtime.InteropServices.In()] int Part, [System.Runtime.InteropServices.In()] int Vertex);

        /// <summary>
        /// Parameterless; the selection it works on is held natively, since this class stores no
        /// vertex state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ClearSelectedVertices();

        /// <summary>
        /// Part and Vertex go across as 32-bit ints. Any bounds check on them is done by the native
        /// side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void SelectVertex([System.Runtime.InteropServices.In()] int Part, [System.Runtime.InteropServices.In()] int Vertex);

        /// <summary>
        /// Same two-int signature as SelectVertex, reaching a separate native method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void UnselectVertex([System.Runtime.InteropServices.In()] int Part, [System.Runtime.InteropServices.In()] int Vertex);

        /// <summary>
        /// The symbol is an interface pointer, and the two flags are separate VARIANT_BOOL values
        /// passed by value in the order declared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void SetWYSIWYGSketchSymbol([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Display.ISymbol symbol, [System.Runtime.InteropServices.In()] bool isWYSIWYG, [System.Runtime.InteropServices.In()] bool respectsRefScale);

        /// <summary>
        /// Takes no symbol, so it passes nothing across but the call itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ClearWYSIWYGSketchSymbol();

        /// <summary>
        /// A method marked SpecialName that returns a BSTR; the marshaler converts it to a managed
        /// string and frees the native copy. The IExtension Name getter below is a separate
        /// explicit slot with the same marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public extern virtual string get_Name();

        /// <summary>
        /// Reachable only through an IExtension-typed reference.
        /// </summary>
        extern string ESRI.ArcGIS.esriSystem.IExtension.Name {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}

        /// <summary>
        /// initializationData is declared ref but carries In, so the marshaler converts the value
        /// into a VARIANT for the call and does not copy any change back. The caller's variable
        /// keeps its value, though ref still requires passing a variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Startup([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object initializationData);

        /// <summary>
        /// Parameterless stub. After it returns, the wrapper object still exists and any further
        /// calls still go to the native instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Shutdown();

        /// <summary>
        /// These public methods implement IActiveViewEvents. A managed caller can invoke them
        /// directly, and each one forwards to the native object like any other member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ContentsChanged();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ContentsCleared();

        /// <summary>
        /// Item is marshaled as a VARIANT: a COM object reference becomes an interface VARIANT, a
        /// managed primitive becomes the matching VARIANT type, and null becomes VT_EMPTY.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ItemAdded([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Item);

        /// <summary>
        /// Same VARIANT conversion of Item as ItemAdded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ItemDeleted([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Item);

        /// <summary>
        /// toIndex is a plain 32-bit int passed by value after the VARIANT-converted Item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ItemReordered([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Item, [System.Runtime.InteropServices.In()] int toIndex);

        /// <summary>
        /// Parameterless, and distinct from the OnSelectionChanged event below, which is raised by
        /// the native object rather than called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void SelectionChanged();

        /// <summary>
        /// Data goes as a VARIANT, phase as the enum's underlying integer, and View and envelope as
        /// interface pointers. A null envelope is sent as a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ViewRefreshed([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IActiveView View, [System.Runtime.InteropServices.In()] ESRI.ArcGIS.Carto.esriViewDrawPhase phase, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Data, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope envelope);

        /// <summary>
        /// phase here is esriViewDrawPhase from Carto, passed as its integer value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void AfterDraw([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, [System.Runtime.InteropServices.In()] ESRI.ArcGIS.Carto.esriViewDrawPhase phase);

        /// <summary>
        /// Index is a 16-bit short. phase is esriSystem.esriDrawPhase, a different enum type from
        /// the one AfterDraw takes, so a value of one cannot be passed for the other without a
        /// cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void AfterItemDraw([System.Runtime.InteropServices.In()] short Index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, ESRI.ArcGIS.esriSystem.esriDrawPhase phase);

        /// <summary>
        /// Parameterless notification method forwarded to the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void FocusMapChanged();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void SpatialReferenceChanged();

        /// <summary>
        /// The point is passed as a pointer to the caller's own object, not a copy, and no point is
        /// returned, so the bool converted from VARIANT_BOOL is the only separate result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool SnapPoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        /// <summary>
        /// The agent list lives natively. The count and indexer on ISnapEnvironment2 and
        /// ISnapEnvironment3 read it back only through those interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ClearSnapAgents();

        /// <summary>
        /// The index crosses as a 32-bit int by value. Whether later indices shift after a removal
        /// is decided natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void RemoveSnapAgent([System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// The agent is passed as an interface pointer. A managed class implementing ISnapAgent
        /// reaches the native side through a COM-callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void AddSnapAgent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Editor.ISnapAgent SnapAgent);

        /// <summary>
        /// ISnapEnvironment2 declares its own SnapPoint slot, with marshaling identical to the
        /// public one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool ISnapEnvironment2.SnapPoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        /// <summary>
        /// The units enum is read and written as its underlying integer, with no range check in
        /// managed code.
        /// </summary>
        extern ESRI.ArcGIS.Editor.esriSnapToleranceUnits ISnapEnvironment2.SnapToleranceUnits {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set;}

        /// <summary>
        /// A double property with getter and setter, passed unchanged as 8 bytes.
        /// </summary>
        extern double ISnapEnvironment2.SnapTolerance {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set;}

        extern int ISnapEnvironment2.SnapAgentCount {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        /// <summary>
        /// Used as ((ISnapEnvironment2)editor)[i]. The index is passed as given, and the count
        /// getter just above is a separate call.
        /// </summary>
        extern ESRI.ArcGIS.Editor.ISnapAgent ISnapEnvironment2.this[[System.Runtime.InteropServices.In()] int index] {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISnapEnvironment2.ClearSnapAgents();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISnapEnvironment2.RemoveSnapAgent([System.Runtime.InteropServices.In()] int index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISnapEnvironment2.AddSnapAgent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Editor.ISnapAgent SnapAgent);

        /// <summary>
        /// ISnapEnvironment3 repeats the snap members as explicit slots; casting to it queries the
        /// native object for that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool ISnapEnvironment3.SnapPoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        extern ESRI.ArcGIS.Editor.esriSnapToleranceUnits ISnapEnvironment3.SnapToleranceUnits {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set;}

        extern double ISnapEnvironment3.SnapTolerance {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set;}

        extern int ISnapEnvironment3.SnapAgentCount {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}

        extern ESRI.ArcGIS.Editor.ISnapAgent ISnapEnvironment3.this[[System.Runtime.InteropServices.In()] int index] {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;}

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISnapEnvironment3.ClearSnapAgents();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISnapEnvironment3.RemoveSnapAgent([System.Runtime.InteropServices.In()] int index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISnapEnvironment3.AddSnapAgent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Editor.ISnapAgent SnapAgent);

        /// <summary>
        /// A VARIANT_BOOL flag, present only on ISnapEnvironment3.
        /// </summary>
        extern bool ISnapEnvironment3.UseSnapZTolerance {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set;}

        /// <summary>
        /// A double with getter and setter, declared only on ISnapEnvironment3.
        /// </summary>
        extern double ISnapEnvironment3.SnapZTolerance {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set;}

        /// <summary>
        /// Two interface pointers in, one VARIANT_BOOL out. The geometry parameter keeps its given
        /// name pIntersection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool SnapToIntersection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry pIntersection);

        /// <summary>
        /// Same shape as SnapPoint, a point in and a bool out, but a separate native method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool FullPointSnap([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        /// <summary>
        /// subtype is a plain 32-bit int and layer an IFeatureLayer interface pointer, passed in
        /// that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void SetCurrentLayer([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IFeatureLayer layer, [System.Runtime.InteropServices.In()] int subtype);

        /// <summary>
        /// The layer goes as an interface pointer, and the bool is the converted retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool IsEditable([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IFeatureLayer layer);

        /// <summary>
        /// Marked SpecialName and named like a property getter, so callers invoke it as a method:
        /// editor.get_ExtensionCount().
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public extern virtual int get_ExtensionCount();

        /// <summary>
        /// Indexed accessor written as a method taking a 32-bit index. It returns a wrapped
        /// IExtension, or null for a null native pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.esriSystem.IExtension get_Extension([System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// Same index form as get_Extension, but it returns a UID interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.esriSystem.UID get_ExtensionCLSID([System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// This overload marshals nameOrID as a VARIANT, so a string becomes a BSTR VARIANT and a
        /// COM object becomes an interface VARIANT. An argument whose static type is UID binds to
        /// the earlier overload instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.esriSystem.IExtension FindExtension([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object nameOrID);

        /// <summary>
        /// Parameterless stub; its results, if any, are held natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void CreateAccelerators();

        /// <summary>
        /// pClassID is an out Guid that the native side fills; the marshaler copies the 16 bytes
        /// back. The IPersistStream version below is a separate explicit slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void GetClassID(out System.Guid pClassID);

        /// <summary>
        /// Reached only through an IPersistStream reference, and marshaled the same as the public
        /// GetClassID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.esriSystem.IPersistStream.GetClassID(out System.Guid pClassID);

        /// <summary>
        /// Declared with no return value. The runtime turns failing HRESULTs into exceptions and
        /// discards success codes, so the only managed outcome is whether the call throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void IsDirty();

        /// <summary>
        /// The stream is passed as an IStream interface pointer; reading from it is done natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Load([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm);

        /// <summary>
        /// fClearDirty is a 32-bit int, not bool, so it is passed exactly as given and any nonzero
        /// value is sent unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Save([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm, [System.Runtime.InteropServices.In()] int fClearDirty);

        /// <summary>
        /// The out struct is filled natively and copied back into the caller's variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void GetSizeMax(out ESRI.ArcGIS.esriSystem._ULARGE_INTEGER pcbSize);

        /// <summary>
        /// riid is passed by reference with In, so the native side reads the caller's Guid and
        /// nothing is copied back. With a void return, the answer is visible only as whether an
        /// exception is thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void InterfaceSupportsErrorInfo([System.Runtime.InteropServices.In()] ref System.Guid riid);

        /// <summary>
        /// outputGeometry is an out interface pointer set natively and wrapped on return. The input
        /// geometry is passed separately, so the caller must take the result from the out
        /// parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void DrapeGeometry([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry Geometry, [System.Runtime.InteropServices.In()] bool addVertices, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out ESRI.ArcGIS.Geometry.IGeometry outputGeometry);

        /// <summary>
        /// The point is passed as a pointer to the caller's object, and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ApplyZ([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        /// <summary>
        /// Takes a geometry interface pointer and returns nothing, so any result is observable only
        /// on that same object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void FinalizeZs([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry Geometry);

        /// <summary>
        /// Returns a new IFeatureConstruction interface wrapped for managed use, or null when the
        /// native pointer is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.Geodatabase.IFeatureConstruction InitializeFeatureConstruction();

        /// <summary>
        /// Adding the first handler to one of these events makes the runtime connect to the native
        /// object's source interface for it, and removing the last handler disconnects. The prefix
        /// of each handler type names the source interface the event comes from.
        /// </summary>
        public virtual extern event IEditEvents_OnSelectionChangedEventHandler OnSelectionChanged;
        public virtual extern event IEditEvents_OnCurrentLayerChangedEventHandler OnCurrentLayerChanged;
        public virtual extern event IEditEvents_OnCurrentTaskChangedEventHandler OnCurrentTaskChanged;
        public virtual extern event IEditEvents_OnSketchModifiedEventHandler OnSketchModified;
        public virtual extern event IEditEvents_OnSketchFinishedEventHandler OnSketchFinished;
        public virtual extern event IEditEvents_AfterDrawSketchEventHandler AfterDrawSketch;
        /// <summary>
        /// OnStartEditing and OnStopEditing come from the IEditEvents source interface listed first
        /// on the class attribute.
        /// </summary>
        public virtual extern event IEditEvents_OnStartEditingEventHandler OnStartEditing;
        public virtual extern event IEditEvents_OnStopEditingEventHandler OnStopEditing;
        public virtual extern event IEditEvents_OnConflictsDetectedEventHandler OnConflictsDetected;
        public virtual extern event IEditEvents_OnUndoEventHandler OnUndo;
        public virtual extern event IEditEvents_OnRedoEventHandler OnRedo;
        public virtual extern event IEditEvents_OnCreateFeatureEventHandler OnCreateFeature;
        public virtual extern event IEditEvents_OnChangeFeatureEventHandler OnChangeFeature;
        public virtual extern event IEditEvents_OnDeleteFeatureEventHandler OnDeleteFeature;
        /// <summary>
        /// From here on the handler types name IEditEvents2 and later source interfaces, each a
        /// separate entry in the list on the class attribute.
        /// </summary>
        public virtual extern event IEditEvents2_OnCurrentZChangedEventHandler OnCurrentZChanged;
        public virtual extern event IEditEvents2_OnVertexMovedEventHandler OnVertexMoved;
        public virtual extern event IEditEvents2_OnVertexAddedEventHandler OnVertexAdded;
        public virtual extern event IEditEvents2_OnVertexDeletedEventHandler OnVertexDeleted;
        /// <summary>
        /// BeforeStopEditing is declared on IEditEvents2, a different source interface from
        /// OnStopEditing above.
        /// </summary>
        public virtual extern event IEditEvents2_BeforeStopEditingEventHandler BeforeStopEditing;
        public virtual extern event IEditEvents2_OnAbortEventHandler OnAbort;
        public virtual extern event IEditEvents2_OnStartOperationEventHandler OnStartOperation;
        /// <summary>
        /// BeforeStopOperation and OnStopOperation are separate events on IEditEvents2, each with
        /// its own handler type.
        /// </summary>
        public virtual extern event IEditEvents2_BeforeStopOperationEventHandler BeforeStopOperation;
        public virtual extern event IEditEvents2_OnStopOperationEventHandler OnStopOperation;
        public virtual extern event IEditEvents2_OnSaveEditsEventHandler OnSaveEdits;
        /// <summary>
        /// BeforeDrawSketch is the only event here whose handler type comes from IEditEvents3.
        /// </summary>
        public virtual extern event IEditEvents3_BeforeDrawSketchEventHandler BeforeDrawSketch;
        /// <summary>
        /// These three events come from IEditEvents4, each with its own handler type.
        /// </summary>
        public virtual extern event IEditEvents4_OnUseGroundToGridChangedEventHandler OnUseGroundToGridChanged;
        public virtual extern event IEditEvents4_OnAngularCorrectionOffsetChangedEventHandler OnAngularCorrectionOffsetChanged;
        public virtual extern event IEditEvents4_OnDistanceCorrectionFactorChangedEventHandler OnDistanceCorrectionFactorChanged;
        /// <summary>
        /// The remaining events belong to IEditEvents5, the last interface in the source list.
        /// </summary>
        public virtual extern event IEditEvents5_OnCurrentTemplateChangedEventHandler OnCurrentTemplateChanged;
        public virtual extern event IEditEvents5_OnTemplatesRemovedEventHandler OnTemplatesRemoved;
        public virtual extern event IEditEvents5_OnTemplatesAddedEventHandler OnTemplatesAdded;
        public virtual extern event IEditEvents5_OnTemplateModifiedEventHandler OnTemplateModified;
        public virtual extern event IEditEvents5_OnVertexSelectionChangedEventHandler OnVertexSelectionChanged;
        /// <summary>
        /// Last event; like the others it has no managed body, so handlers run only when the native
        /// object raises it.
        /// </summary>
        public virtual extern event IEditEvents5_OnShapeConstructorChangedEventHandler OnShapeConstructorChanged;
    }
}
