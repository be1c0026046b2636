/*
 * Declares an IUnknown-based COM interface over an unmanaged editor object. It starts and stops a
 * session on an IWorkspace, brackets changes in operations with undo and redo, and finds
 * extensions and features around a point. Every member is a runtime-implemented stub, so slot
 * order must match the unmanaged vtable exactly.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Framework;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2866E6B0-C00B-11D0-802B-0000F8037368"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IEditor
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartEditing([MarshalAs(UnmanagedType.Interface), In] IWorkspace workspace);
        /// <summary>
        /// The bool parameters in this interface marshal by default as a 4-byte Win32 BOOL, where
        /// any nonzero value means true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopEditing([In] bool saveChanges);
        /// <summary>
        /// Even a read-only property getter takes one vtable slot, here between StopEditing and
        /// HasEdits, so moving it would shift every later call.
        /// </summary>
        esriEditState EditState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool HasEdits();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartOperation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AbortOperation();
        /// <summary>
        /// menuText crosses as a BSTR that the marshaller allocates for the duration of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopOperation([MarshalAs(UnmanagedType.BStr), In] string menuText);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UndoOperation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RedoOperation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnableUndoRedo([In] bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DelayEvents([In] bool delay);
        /// <summary>
        /// The UID argument and the returned IExtension cross as COM interface pointers, and the
        /// result is wrapped in a runtime callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IExtension FindExtension([MarshalAs(UnmanagedType.Interface), In] UID extensionID);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IGeometry CreateSearchShape([MarshalAs(UnmanagedType.Interface), In] IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumFeature SearchSelection([MarshalAs(UnmanagedType.Interface), In] IPoint point);
        /// <summary>
        /// The device context handle is passed as a plain 32-bit integer, tagged with the
        /// OLE_HANDLE alias for the type library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InvertAgent([MarshalAs(UnmanagedType.Interface), In] IPoint loc, [ComAliasName("esriSystem.OLE_HANDLE"), In] int hdc);
    }
}
