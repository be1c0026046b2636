/*
 * Wraps a COM-created annotation edit extension that plugs into the editor's sketch pipeline and
 * receives its edit events. Every member is an extern stub, so the runtime forwards each call to
 * the native object and no managed logic runs. Public members serve IExtension,
 * IEditSketchExtension, IEditEvents, IEditEvents2 and ISupportErrorInfo. IEditSketchExtension2
 * gets its own explicit members, so which native entry is reached depends on the interface type
 * the caller holds. The editor comes in through Applies and Activate. Sketch geometry and feedback
 * objects come back out through the Create and Stop methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Editor;

namespace ESRI.ArcGIS.Editor
{
    /// <summary>
    /// Because the class is ComImport with ClassInterfaceType.None, a call reaches native code only
    /// through the vtable of whichever listed interface the runtime binds it to.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("27F8C2D0-5F13-44E9-8608-490DAB987F95")]
    public class AnnotationEditExtensionClass : AnnotationEditExtension, ESRI.ArcGIS.esriSystem.IExtension, IAnnotationEditExtension, IEditSketchExtension, IEditSketchExtension2, IEditEvents, ESRI.ArcGIS.esriSystem.ISupportErrorInfo, IEditEvents2
    {
        /// <summary>
        /// Name is read through IExtension and comes back as a BSTR converted to a managed string.
        /// </summary>
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// initializationData is a VARIANT passed by reference, so the native side may overwrite
        /// the caller's object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Startup([In] [MarshalAs(UnmanagedType.Struct)] ref object initializationData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();

        /// <summary>
        /// Applies and Activate take the same IEditor. These public versions answer
        /// IEditSketchExtension calls, while the explicit IEditSketchExtension2 copies further down
        /// answer calls made through that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Applies([In] [MarshalAs(UnmanagedType.Interface)] IEditor Editor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Activate([In] [MarshalAs(UnmanagedType.Interface)] IEditor Editor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();

        /// <summary>
        /// BeforeStoreFeature takes the feature together with a separate geometry, both marshaled
        /// as COM interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void BeforeStoreFeature([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature feature, [In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry Geometry);

        /// <summary>
        /// The returned interface pointer is wrapped by the runtime as a managed IGeometry, and a
        /// null pointer arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Geometry.IGeometry CreateSketchGeometry([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature feature);

        /// <summary>
        /// CreateFeedback, StartFeedback, StopFeedback and StartFeedbackFromShape form the display
        /// feedback calls. StartFeedback starts from a point and StartFeedbackFromShape from a
        /// whole shape, and StopFeedback hands back a geometry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Display.IDisplayFeedback CreateFeedback();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartFeedback([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Geometry.IGeometry StopFeedback();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartFeedbackFromShape([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry shape);

        /// <summary>
        /// Explicit IEditSketchExtension2 members are reachable only by casting to that interface.
        /// A call on the class reference goes to the public member of the same name instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IEditSketchExtension2.Applies([In] [MarshalAs(UnmanagedType.Interface)] IEditor Editor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IEditSketchExtension2.Activate([In] [MarshalAs(UnmanagedType.Interface)] IEditor Editor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IEditSketchExtension2.Deactivate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IEditSketchExtension2.BeforeStoreFeature([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature feature, [In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry Geometry);

        /// <summary>
        /// CanInsertVertices, CanDeleteVertices and CanMoveVertices are read-only getters exposed
        /// only through IEditSketchExtension2.
        /// </summary>
        extern bool IEditSketchExtension2.CanInsertVertices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        extern bool IEditSketchExtension2.CanDeleteVertices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        extern bool IEditSketchExtension2.CanMoveVertices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// SketchGeometryType comes back as the esriGeometryType enum value reported by the native
        /// side.
        /// </summary>
        extern ESRI.ArcGIS.Geometry.esriGeometryType IEditSketchExtension2.SketchGeometryType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ESRI.ArcGIS.Geometry.IGeometry IEditSketchExtension2.CreateSketchGeometry([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature feature);

        /// <summary>
        /// HasFeedback exists only as an explicit IEditSketchExtension2 member; the class has no
        /// public HasFeedback.
        /// </summary>
        extern bool IEditSketchExtension2.HasFeedback
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ESRI.ArcGIS.Display.IDisplayFeedback IEditSketchExtension2.CreateFeedback();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IEditSketchExtension2.StartFeedback([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ESRI.ArcGIS.Geometry.IGeometry IEditSketchExtension2.StopFeedback();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IEditSketchExtension2.StartFeedbackFromShape([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry shape);

        /// <summary>
        /// The pre-sketch feedback methods are public and separate from the sketch feedback ones.
        /// StopPreSketchFeedback returns nothing, unlike StopFeedback, which returns a geometry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Display.IDisplayFeedback CreatePreSketchFeedback();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartPreSketchFeedback([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StopPreSketchFeedback();

        /// <summary>
        /// keyState and shift are raw integers forwarded to native code without any managed
        /// decoding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyDown([In] int keyState, [In] int shift);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyUp([In] int keyState, [In] int shift);

        /// <summary>
        /// OnSelectionChanged through OnDeleteFeature implement IEditEvents and are forwarded
        /// unchanged; none of them returns a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnSelectionChanged();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCurrentLayerChanged();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCurrentTaskChanged();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnSketchModified();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnSketchFinished();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AfterDrawSketch([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay pDpy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnStartEditing();

        /// <summary>
        /// save is a COM boolean passed to the native handler. BeforeStopEditing takes the same
        /// flag through IEditEvents2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnStopEditing([In] bool save);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnConflictsDetected();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnUndo();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnRedo();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreateFeature([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnChangeFeature([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDeleteFeature([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

        /// <summary>
        /// InterfaceSupportsErrorInfo returns void because the HRESULT is not preserved. The
        /// runtime raises a failure HRESULT from native code as an exception instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);

        /// <summary>
        /// OnCurrentZChanged through OnSaveEdits implement IEditEvents2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCurrentZChanged();

        /// <summary>
        /// Vertex events pass the affected vertex as an IPoint interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnVertexMoved([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnVertexAdded([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnVertexDeleted([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void BeforeStopEditing([In] bool save);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnAbort();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnStartOperation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void BeforeStopOperation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnStopOperation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnSaveEdits();
    }
}
