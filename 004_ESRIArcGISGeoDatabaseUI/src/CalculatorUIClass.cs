/*
 * Wraps the COM field calculator dialog. A caller sets the table, selection set, query filter,
 * callback and target field through ICalculatorUI2, then calls DoModal with a parent window handle
 * and gets an envelope back. The setters are write-only, so the managed side cannot read back what
 * it set.
 */
namespace ESRI.ArcGIS.GeoDatabaseUI
{
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using ESRI.ArcGIS.esriSystem;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("309194D7-CCEB-11D2-9F24-00C04F6BC886"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class CalculatorUIClass : CalculatorUI, ICalculatorUI, ICalculatorUI2, ICalculatorUIJoinSettings
    {
        /// <summary>
        /// The parent window goes across as a 32-bit integer under the OLE_HANDLE alias, not as an
        /// IntPtr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEnvelope DoModal([In, ComAliasName("esriSystem.OLE_HANDLE")] int parentWindow);
        /// <summary>
        /// These setters are explicit interface members, so they can be reached only through an
        /// ICalculatorUI2 reference, not through the class type.
        /// </summary>
        extern ITable ICalculatorUI2.Table { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        extern ISelectionSet ICalculatorUI2.SelectionSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        extern IQueryFilter ICalculatorUI2.QueryFilter { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        extern ITableDataCallback ICalculatorUI2.Callback { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        extern string ICalculatorUI2.Field { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// This DoModal is also reachable only through ICalculatorUI2; it matches the public one in
        /// signature but is a separate interface entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        extern IEnvelope ICalculatorUI2.DoModal([In, ComAliasName("esriSystem.OLE_HANDLE")] int parentWindow);
    }
}
