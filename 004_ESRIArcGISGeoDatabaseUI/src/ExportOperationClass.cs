/*
 * Wraps the COM export operation that copies a table or feature class into a new dataset.
 * GetOptions takes the source feature class and a parent window handle, and returns an output
 * dataset name plus a save-projection flag and an export option; the caller then passes the name
 * to ExportFeatureClass or ExportTable. The same object is also an IFeatureProgress sink, with
 * write-only range, position and step setters and a readable cancellation flag.
 */
namespace ESRI.ArcGIS.GeoDatabaseUI
{
    using ESRI.ArcGIS.Geodatabase;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("4147A362-EFC4-11D3-A0A4-00C04F6BC626"), ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ExportOperationClass : ExportOperation, IExportOperation, IFeatureProgress
    {
        /// <summary>
        /// saveProjection and option are out parameters filled by the COM call, so read them only
        /// after it returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDatasetName GetOptions([In, MarshalAs(UnmanagedType.Interface)] IFeatureClass featureClass, [In, MarshalAs(UnmanagedType.BStr)] string layerName, [In] bool hasSelection, [In] bool supportMapProjection, [In, ComAliasName("esriSystem.OLE_HANDLE")] int parentHWnd, out bool saveProjection, out esriExportTableOptions option);
        /// <summary>
        /// The input rows are described by a query filter and a selection set. The handle parameter
        /// is spelled parantHWnd, and callers that use named arguments must use that spelling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ExportFeatureClass([In, MarshalAs(UnmanagedType.Interface)] IDatasetName inputDatasetName, [In, MarshalAs(UnmanagedType.Interface)] IQueryFilter inputQueryFilter, [In, MarshalAs(UnmanagedType.Interface)] ISelectionSet inputSelectionSet, [In, MarshalAs(UnmanagedType.Interface)] IGeometryDef inputGeometryDef, [In, MarshalAs(UnmanagedType.Interface)] IFeatureClassName outputFClassName, [In, ComAliasName("esriSystem.OLE_HANDLE")] int parantHWnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ExportTable([In, MarshalAs(UnmanagedType.Interface)] IDatasetName inputDatasetName, [In, MarshalAs(UnmanagedType.Interface)] IQueryFilter inputQueryFilter, [In, MarshalAs(UnmanagedType.Interface)] ISelectionSet inputSelectionSet, [In, MarshalAs(UnmanagedType.Interface)] IDatasetName outputDatasetName, [In, ComAliasName("esriSystem.OLE_HANDLE")] int parentHWnd);
        /// <summary>
        /// The progress properties have setters only. MinFeatures and MaxFeatures give the range
        /// that Position and StepValue move within.
        /// </summary>
        public virtual extern string FeatureClassName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern int MinFeatures { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        public virtual extern int MaxFeatures { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        public virtual extern int Position { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        public virtual extern int StepValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Step();
        /// <summary>
        /// IsCancelled is the only readable progress member. A caller that polls it between steps
        /// can tell whether the operation was cancelled.
        /// </summary>
        public virtual extern bool IsCancelled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
