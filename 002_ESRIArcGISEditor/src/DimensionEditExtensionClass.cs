/*
 * Declares the native dimension editing extension as a creatable COM object with no managed logic.
 * One object plays several roles. It is an extension with Startup and Shutdown. It is a sink for
 * the editor's events, covering selection, sketch changes, the start and stop of editing and
 * operations, feature create, change and delete, and vertex moves. It is also a sketch extension
 * that the editor asks whether it applies, activates, and calls to build sketch geometry and
 * display feedback. Every call is forwarded by the runtime to the native object, so behaviour,
 * call order and any shared state live there.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
    /// <summary>
    /// Members of IEditEvents and IEditEvents2 sit side by side here, and the class lists both
    /// interfaces, so a caller can reach either event set by casting to the matching interface.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("8B96B86F-EE07-11D3-9F7A-00C04F6BDDD9")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DimensionEditExtensionClass : DimensionEditExtension, ESRI.ArcGIS.esriSystem.IExtension, IDimensionEditExtension, IEditEvents, IEditEvents2, IEditSketchExtension, ESRI.ArcGIS.esriSystem.ISupportErrorInfo
    {
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// initializationData is passed by reference as a VARIANT, so a boxed value arrives as the
        /// matching variant type and null arrives as an empty variant.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Startup([In] [MarshalAs(UnmanagedType.Struct)] ref object initializationData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();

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

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnStopEditing([In] bool save);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnConflictsDetected();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnUndo();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnRedo();

        /// <summary>
        /// The three feature callbacks receive the affected row as IObject, the geodatabase base
        /// interface, so reaching the row's shape takes a cast to IFeature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreateFeature([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnChangeFeature([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDeleteFeature([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCurrentZChanged();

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

        /// <summary>
        /// Applies answers for the editor passed in, and its bool comes back from a VARIANT_BOOL;
        /// Activate and Deactivate take or release that same role.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Applies([In] [MarshalAs(UnmanagedType.Interface)] IEditor Editor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Activate([In] [MarshalAs(UnmanagedType.Interface)] IEditor Editor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void BeforeStoreFeature([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature feature, [In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry Geometry);

        /// <summary>
        /// CreateSketchGeometry and CreateFeedback return interface pointers, and a null from the
        /// native side arrives as a null reference that callers should check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Geometry.IGeometry CreateSketchGeometry([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature feature);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Display.IDisplayFeedback CreateFeedback();

        /// <summary>
        /// StartFeedback begins from a single point and StartFeedbackFromShape from a whole
        /// geometry, while StopFeedback takes nothing and hands back a geometry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartFeedback([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Geometry.IGeometry StopFeedback();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartFeedbackFromShape([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry shape);

        /// <summary>
        /// riid is a ref Guid because the COM signature takes a pointer to the interface id; the
        /// HRESULT is not returned, and a failure code surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);
    }
}
