/*
 * Declares a managed view of a native editor COM interface so .NET code can call it through
 * runtime interop; ComImport means no managed body exists and each call reaches the native object.
 * Members cover the edit session and its workspaces, undoable operations, the edit selection, edit
 * tasks, selection anchors and edit templates. The interface is IUnknown-based, so the runtime
 * binds members by their position in declaration order, and that order must match the native
 * layout.
 */
namespace ESRI.ArcGIS.Editor
{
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
    /// InterfaceType 1 is ComInterfaceType.InterfaceIsIUnknown and TypeLibType 0x100 is
    /// TypeLibTypeFlags.FOleAutomation. The Guid must equal the native interface ID, or casting a
    /// COM object to this type fails with an InvalidCastException.
    /// </summary>
    [ComImport, InterfaceType((short) 1), Guid("C207EF01-F8B2-405B-A12A-EC94505090BB"), TypeLibType((short) 0x100)]
    public interface IEditor3 : IEditor2
    {
        [DispId(0x60020000)]
        AppRef Parent { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020001)]
        esriEditState EditState { get; }
        [DispId(0x60020002)]
        IMap Map { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020003)]
        IScreenDisplay Display { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020004)]
        IWorkspace EditWorkspace { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020005)]
        IWorkspace ScratchWorkspace { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// No PreserveSig attribute is applied here, so a failing HRESULT from these methods is
        /// thrown as an exception rather than returned.
        /// </summary>
        void StartEditing([In, MarshalAs(UnmanagedType.Interface)] IWorkspace workspace);
        void StopEditing([In] bool saveChanges);
        bool HasEdits();
        void StartOperation();
        void AbortOperation();
        /// <summary>
        /// menuText is marshalled as a BSTR string.
        /// </summary>
        void StopOperation([In, MarshalAs(UnmanagedType.BStr)] string menuText);
        void UndoOperation();
        void RedoOperation();
        void EnableUndoRedo([In] bool Enabled);
        void DelayEvents([In] bool delay);
        [DispId(0x60020010)]
        IEnumFeature EditSelection { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020011)]
        int SelectionCount { get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        IExtension FindExtension([In, MarshalAs(UnmanagedType.Interface)] UID extensionID);
        [DispId(0x60020013)]
        int TaskCount { get; }
        /// <summary>
        /// IndexerName makes this int-indexed getter show to other languages as a property named
        /// Task.
        /// </summary>
        [DispId(0x60020014), IndexerName("Task")]
        IEditTask this[[In] int index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020015)]
        IEditTask CurrentTask { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeometry CreateSearchShape([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumFeature SearchSelection([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
        /// <summary>
        /// ComAliasName keeps the type-library type OLE_HANDLE, while the device-context handle
        /// itself travels as a plain int.
        /// </summary>
        void InvertAgent([In, MarshalAs(UnmanagedType.Interface)] IPoint loc, [In, ComAliasName("esriSystem.OLE_HANDLE")] int hdc);
        [DispId(0x6002001a)]
        IAnchorPoint SelectionAnchor { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x6002001b)]
        IPoint Location { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60030000)]
        IAnchorPoint AuxiliarySelectionAnchor { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60030001)]
        bool AuxiliarySelectionAnchorEnabled { get; [param: In] set; }
        void ResetAuxiliarySelectionAnchorLocation();
        /// <summary>
        /// SpecialName and the get_ prefix give this an accessor-style name, but C# callers still
        /// call it as an ordinary method with an index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [SpecialName]
        IEditTemplate get_Template([In] int index);
        void AddTemplates([In, MarshalAs(UnmanagedType.Interface)] IArray editTemplateArray);
        void RemoveTemplate([In, MarshalAs(UnmanagedType.Interface)] IEditTemplate editTemplate);
        void RemoveAllTemplatesInLayer([In, MarshalAs(UnmanagedType.Interface)] ILayer layer);
        void RemoveAllTemplatesInMap([In, MarshalAs(UnmanagedType.Interface)] IMap Map);
        void TemplateModified([In, MarshalAs(UnmanagedType.Interface)] IEditTemplate editTemplate);
    }
}
