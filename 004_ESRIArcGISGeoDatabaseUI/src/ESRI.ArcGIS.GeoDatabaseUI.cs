/*
 * Declares managed views of native COM interfaces for geodatabase user-interface components:
 * export, version, privilege and historical-marker dialogs, a geodatabase administration window,
 * query and calculator pages, and a table grid control with its display settings. Every member is
 * an InternalCall stub, so each call is forwarded to the COM object's vtable, with strings
 * converted to BSTRs and interfaces passed as COM pointers by the interop marshaler. Because the
 * interfaces derive from IUnknown, the slot a member occupies follows its position in the
 * declaration, so members must keep their present order. The types share no state; each is used by
 * casting a COM object that implements it.
 */
namespace ESRI.ArcGIS.GeoDatabaseUI
{
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geodatabase;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The Guid is the interface identifier the runtime passes to QueryInterface when a COM object
    /// is cast to this type, so it must match the native definition exactly; InterfaceIsIUnknown
    /// makes calls go through the vtable rather than IDispatch.
    /// </summary>
    [ComImport, Guid("4147A361-EFC4-11D3-A0A4-00C04F6BC626"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IExportOperation
    {
        /// <summary>
        /// GetOptions returns an IDatasetName, the same type ExportTable takes as
        /// outputDatasetName, and fills saveProjection and option through out parameters that the
        /// callee writes, so the caller's prior values are not passed in. parentHWnd is an
        /// OLE_HANDLE that crosses the boundary as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDatasetName GetOptions([MarshalAs(UnmanagedType.Interface), In] IFeatureClass featureClass, [MarshalAs(UnmanagedType.BStr), In] string layerName, [In] bool hasSelection, [In] bool supportMapProjection, [ComAliasName("esriSystem.OLE_HANDLE"), In] int parentHWnd, out bool saveProjection, out esriExportTableOptions option);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportTable([MarshalAs(UnmanagedType.Interface), In] IDatasetName inputDatasetName, [MarshalAs(UnmanagedType.Interface), In] IQueryFilter inputQueryFilter, [MarshalAs(UnmanagedType.Interface), In] ISelectionSet inputSelectionSet, [MarshalAs(UnmanagedType.Interface), In] IDatasetName outputDatasetName, [ComAliasName("esriSystem.OLE_HANDLE"), In] int parentHWnd);
        /// <summary>
        /// ExportFeatureClass takes the same input dataset, query filter and selection set as
        /// ExportTable, adds an IGeometryDef for the input, and names its output with an
        /// IFeatureClassName instead of an IDatasetName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportFeatureClass([MarshalAs(UnmanagedType.Interface), In] IDatasetName inputDatasetName, [MarshalAs(UnmanagedType.Interface), In] IQueryFilter inputQueryFilter, [MarshalAs(UnmanagedType.Interface), In] ISelectionSet inputSelectionSet, [MarshalAs(UnmanagedType.Interface), In] IGeometryDef inputGeometryDef, [MarshalAs(UnmanagedType.Interface), In] IFeatureClassName outputFClassName, [ComAliasName("esriSystem.OLE_HANDLE"), In] int parantHWnd);
    }

    /// <summary>
    /// FHidden marks the interface as hidden in the type library, and FOleAutomation limits its
    /// signatures to automation-compatible types so the standard automation marshaler can proxy it.
    /// </summary>
    [ComImport, Guid("2F6E5F8B-B8B1-44BB-B55B-DBAA0321B9C2"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGPCalculatorUI
    {
        /// <summary>
        /// DETable declares only a setter, so it can be assigned through this interface but never
        /// read back.
        /// </summary>
        [DispId(0x60030000)]
        IDETable DETable { [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    [ComImport, Guid("331DC86B-6C88-4A46-A025-9A13BFFF5374"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FOleAutomation)]
    public interface IGPQueryPropertyPage
    {
        /// <summary>
        /// AddDETable receives an IDETable and an ITable together in one call, each marshaled as a
        /// COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddDETable([MarshalAs(UnmanagedType.Interface), In] IDETable pDETable, [MarshalAs(UnmanagedType.Interface), In] ITable pTable);
    }

    /// <summary>
    /// This interface carries no TypeLibType flags; Open and ShowConnectedUsers take a whole
    /// workspace, while ShowDatasetLocks takes a single dataset name.
    /// </summary>
    [ComImport, Guid("31047739-1FD4-4732-9A27-D327252C340D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGdbAdminWindowFactory
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Open([MarshalAs(UnmanagedType.Interface), In] IWorkspace workspace);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowConnectedUsers([MarshalAs(UnmanagedType.Interface), In] IWorkspace workspace);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowDatasetLocks([MarshalAs(UnmanagedType.Interface), In] IDatasetName dataset);
    }

    [ComImport, Guid("F5E4DF8B-6CE9-449A-B1CF-B94ACFA41646"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHistoricalMarkerManager
    {
        /// <summary>
        /// The parent window is passed as an OLE_HANDLE int alongside the historical workspace.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoModal([MarshalAs(UnmanagedType.Interface), In] IHistoricalWorkspace historicalWorkspace, [ComAliasName("esriSystem.OLE_HANDLE"), In] int hParentWnd);
    }

    [ComImport, Guid("FB895243-121E-11D3-80BA-0080C7625171"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INewVersionDialog
    {
        /// <summary>
        /// DoModal takes no arguments and returns a bool, which COM interop marshals as a
        /// VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool DoModal();
    }

    [ComImport, Guid("097EE20C-4DA2-40C0-B43A-D2B5F37B1774"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IPrivilegesDialog
    {
        /// <summary>
        /// Unlike IHistoricalMarkerManager.DoModal, this DoModal takes only a dataset name and no
        /// parent window handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoModal([MarshalAs(UnmanagedType.Interface), In] IDatasetName dataset);
    }

    [ComImport, Guid("3F562D92-BB1C-4D4F-A1E3-998A1793C384"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProtectNameGeoDatabaseUI
    {
        /// <summary>
        /// Both methods receive a plain int tagged with a ComAliasName; the alias records the
        /// type-library name of the type without changing how the value is marshaled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProtectOLE_HANDLE([ComAliasName("esriSystem.OLE_HANDLE")] int aHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProtectOLE_COLOR([ComAliasName("esriSystem.OLE_COLOR")] int aColor);
    }

    [ComImport, Guid("813C9EEC-5D9D-40C8-918C-6725A73EEF10"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IQueryPropertyPage2
    {
        /// <summary>
        /// ExpressionLabel, Table, Expression and Callback are write-only here, and QueryFilter is
        /// the only value this interface exposes for reading.
        /// </summary>
        [DispId(0x60030000)]
        string ExpressionLabel { [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x60030001)]
        ITable Table { [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x60030002)]
        string Expression { [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x60030003)]
        IQueryFilter QueryFilter { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60030004)]
        ITableDataCallback Callback { [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FreeCursors();
    }

    [ComImport, Guid("9D3D2768-7760-43F3-B200-69BB4D852180"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IQueryPropertyPageFieldInfo
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFieldInfo([MarshalAs(UnmanagedType.BStr), In] string fieldName, [MarshalAs(UnmanagedType.Interface), In] IFieldInfo pFieldInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAllFieldInfos();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshFields();
    }

    [ComImport, Guid("1C1B8CE1-D23B-4EDE-9A0E-2F65AF61F1D1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ITableCalculator
    {
        /// <summary>
        /// This read-write property maps to a getter slot followed by a setter slot in declaration
        /// order, with the bool marshaled as a VARIANT_BOOL in both directions.
        /// </summary>
        [DispId(0x60030000)]
        bool FireRowChangedEventsForJoins { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    [ComImport, Guid("BB16FF23-F083-4191-B921-6291CA3B512F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ITableCharacteristics
    {
        /// <summary>
        /// The two font properties use stdole.IFontDisp, the automation font interface, whereas
        /// ITableControl3.SetCellFont takes a stdole.IFont.
        /// </summary>
        [ComAliasName("stdole.IFontDisp")]
        [DispId(0x60030000)]
        stdole.IFontDisp HeadingFont { [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [ComAliasName("stdole.IFontDisp")]
        [DispId(0x60030001)]
        stdole.IFontDisp CellFont { [return: ComAliasName("stdole.IFontDisp"), MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: ComAliasName("stdole.IFontDisp"), In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x60030002)]
        IColor HeadingTextColor { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x60030003)]
        IColor CellTextColor { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// On get, the marshaler converts the returned BSTR into a managed string and frees the
        /// BSTR; on set, it allocates a BSTR from the managed string for the call.
        /// </summary>
        [DispId(0x60030004)]
        string IndexFieldCharacter { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x60030005)]
        bool ShowIndexFieldCharacter { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x6003000c)]
        bool AutoValidateEdits { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x6003000e)]
        bool ShowCodedValueDomainDescriptions { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// ITableControl declares eight methods; ITableControl2 and ITableControl3 redeclare them in
    /// the same order before appending their own, because a ComImport interface that inherited
    /// another in .NET would not gain the parent's vtable slots, so each interface must list every
    /// slot itself.
    /// </summary>
    [ComImport, Guid("38CDB63F-BFAD-11D2-9F23-00C04F6BC886"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITableControl
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EditChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAndReloadCache();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelection([MarshalAs(UnmanagedType.Interface)] ISelectionSet pSelection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawSelectedShapes([MarshalAs(UnmanagedType.Interface), In] IDisplay pDisplay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RereadFIDs([MarshalAs(UnmanagedType.Interface)] ISelectionSet pSelection);
        /// <summary>
        /// SetCurrentRow and GetCurrentRow both take the isOid flag; GetCurrentRow returns the row
        /// as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCurrentRow([In] bool isOid, [In] int rowNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetCurrentRow([In] bool isOid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Redraw();
    }

    /// <summary>
    /// ITableControl2 repeats the eight ITableControl methods unchanged and appends
    /// ReadToEndOfTable as its ninth slot; inserting a member anywhere but the end would shift
    /// every slot after it.
    /// </summary>
    [ComImport, Guid("6831ECBD-4264-4BEF-82E6-A6311A0B4FA0"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITableControl2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EditChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAndReloadCache();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelection([MarshalAs(UnmanagedType.Interface)] ISelectionSet pSelection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawSelectedShapes([MarshalAs(UnmanagedType.Interface), In] IDisplay pDisplay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RereadFIDs([MarshalAs(UnmanagedType.Interface)] ISelectionSet pSelection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCurrentRow([In] bool isOid, [In] int rowNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetCurrentRow([In] bool isOid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Redraw();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadToEndOfTable();
    }

    /// <summary>
    /// ITableControl3 repeats the nine ITableControl2 methods in order and appends SetCellFont,
    /// InsertNextRowAt and ExecuteOptionCommand as slots ten to twelve.
    /// </summary>
    [ComImport, Guid("1E5471D9-7F04-4479-97AB-576A12A7CB9C"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ITableControl3
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EditChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAndReloadCache();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelection([MarshalAs(UnmanagedType.Interface)] ISelectionSet pSelection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawSelectedShapes([MarshalAs(UnmanagedType.Interface), In] IDisplay pDisplay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RereadFIDs([MarshalAs(UnmanagedType.Interface)] ISelectionSet pSelection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCurrentRow([In] bool isOid, [In] int rowNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetCurrentRow([In] bool isOid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Redraw();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadToEndOfTable();
        /// <summary>
        /// SetCellFont addresses a cell by an int oid and a field name passed as a BSTR, and takes
        /// a cell color, a stdole.IFont and a text color, all as COM interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCellFont([In] int oid, [In, MarshalAs(UnmanagedType.BStr)] string fieldName, [MarshalAs(UnmanagedType.Interface), In] IColor pCellColor, [MarshalAs(UnmanagedType.Interface), In] stdole.IFont pTextFont, [MarshalAs(UnmanagedType.Interface), In] IColor pTextColor);
        /// <summary>
        /// InsertNextRowAt and ExecuteOptionCommand take enum values, which cross the boundary as
        /// their underlying integer values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InsertNextRowAt([In] esriTVRowInsertPlacement placement, [In] int oid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteOptionCommand([In] esriTableViewOptions option);
    }
}
