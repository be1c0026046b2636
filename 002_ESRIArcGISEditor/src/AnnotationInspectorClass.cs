/*
 * Wraps a COM-created annotation inspector that serves as an IObjectInspector and receives
 * IObjectClassEvents. Every member is an extern stub that the runtime forwards to the native
 * object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Editor;

namespace ESRI.ArcGIS.Editor
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("984B7F57-0BF8-4F1C-8B0B-4C4757DFAD1C")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AnnotationInspectorClass : AnnotationInspector, IObjectInspector, ESRI.ArcGIS.Geodatabase.IObjectClassEvents
    {
        /// <summary>
        /// Inspect takes the rows as an IEnumRow together with the editor, whereas Copy takes a
        /// single source IRow and no editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Inspect([In] [MarshalAs(UnmanagedType.Interface)] IEnumRow objects, [In] [MarshalAs(UnmanagedType.Interface)] IEditor Editor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Copy([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IRow srcRow);

        /// <summary>
        /// OnCreate, OnDelete and OnChange implement IObjectClassEvents and receive the affected
        /// object as an IObject interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDelete([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnChange([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
    }
}
