/*
 * Declares the native dimension inspector as a creatable COM object. It shows and edits the
 * attributes of the rows it is given, and it also receives create, delete and change events for an
 * object class. Every call is forwarded by the runtime to the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Editor
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C5326324-B7C2-421E-9280-119145CBDBA1")]
    public class DimensionInspectorClass : DimensionInspector, IObjectInspector, ESRI.ArcGIS.Geodatabase.IObjectClassEvents
    {
        /// <summary>
        /// IEnumRow and IRow come unqualified from the Geodatabase using directive, while IObject
        /// below is written out in full; both forms name the same namespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Inspect([In] [MarshalAs(UnmanagedType.Interface)] IEnumRow objects, [In] [MarshalAs(UnmanagedType.Interface)] IEditor Editor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Copy([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IRow srcRow);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDelete([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnChange([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
    }
}
