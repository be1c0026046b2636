/*
 * Extends the editor contract with read-only getters for a parent AppRef, map, screen display and
 * two workspaces. It adds the edit selection and its count, an indexed list of IEditTask objects
 * with a settable current task, and a selection anchor and location. IEditor's members are
 * repeated among these, so callers holding IEditor2 dispatch through this interface's own slot
 * order.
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

    /// <summary>
    /// Although the interface derives from IEditor, the CLR builds its COM vtable only from the
    /// members declared here, which is why IEditor's members are repeated. Each repeat hides its
    /// IEditor counterpart, so a call dispatches through whichever interface type the caller holds.
    /// </summary>
    [ComImport, Guid("7FA2AABD-A885-4F52-B538-969E8B464CBC"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IEditor2 : IEditor
    {
        /// <summary>
        /// DispId values are recorded for IDispatch clients, but calls through this IUnknown-based
        /// interface are resolved by slot position.
        /// </summary>
        [DispId(0x60020000)]
        AppRef Parent {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// The redeclared EditState is a separate member from IEditor's to the compiler and takes
        /// its own slot here.
        /// </summary>
        [DispId(0x60020001)]
        esriEditState EditState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x60020002)]
        IMap Map {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x60020003)]
        IScreenDisplay Display {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x60020004)]
        IWorkspace EditWorkspace {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x60020005)]
        IWorkspace ScratchWorkspace {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// The gap from 0x60020005 to 0x60020010 is exactly ten ids, one for each of the ten
        /// methods declared from here to DelayEvents. Their positions here, not in IEditor, decide
        /// which unmanaged entry each call reaches.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartEditing([MarshalAs(UnmanagedType.Interface), In] IWorkspace workspace);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopEditing([In] bool saveChanges);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool HasEdits();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartOperation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AbortOperation();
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
        [DispId(0x60020010)]
        IEnumFeature EditSelection {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// An int maps to a 32-bit COM long, so the count is marshalled without conversion.
        /// </summary>
        [DispId(0x60020011)]
        int SelectionCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IExtension FindExtension([MarshalAs(UnmanagedType.Interface), In] UID extensionID);
        [DispId(0x60020013)]
        int TaskCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// IndexerName makes this indexer appear in metadata as a property named Task rather than
        /// Item, so non-C# callers see get_Task taking an int index.
        /// </summary>
        [IndexerName("Task")]
        [DispId(0x60020014)]
        IEditTask this[[In] int index] {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// Both accessors share one DispId; the setter takes an IEditTask as an interface pointer,
        /// the same type the Task indexer returns.
        /// </summary>
        [DispId(0x60020015)]
        IEditTask CurrentTask {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: MarshalAs(UnmanagedType.Interface), In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IGeometry CreateSearchShape([MarshalAs(UnmanagedType.Interface), In] IPoint point);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IEnumFeature SearchSelection([MarshalAs(UnmanagedType.Interface), In] IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InvertAgent([MarshalAs(UnmanagedType.Interface), In] IPoint loc, [ComAliasName("esriSystem.OLE_HANDLE"), In] int hdc);
        /// <summary>
        /// SelectionAnchor and Location are separate getters returning distinct interface types,
        /// IAnchorPoint and IPoint.
        /// </summary>
        [DispId(0x6002001A)]
        IAnchorPoint SelectionAnchor {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x6002001B)]
        IPoint Location {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// This is the last slot of the interface, so any new member must be appended after it to
        /// keep existing slot positions valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetAuxiliarySelectionAnchorLocation();
    }
}
