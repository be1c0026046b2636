/*
 * Declares a COM object inspector: Inspect receives rows plus the editor, Clear takes no
 * arguments, and Copy takes one row.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS.Geodatabase;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType((short) 1), TypeLibType((short) 0x100), Guid("014EE841-A498-11D1-846B-0000F875B9C6")]
    public interface IObjectInspector
    {
        /// <summary>
        /// Rows arrive through the IEnumRow interface, so the inspector can call Reset and then
        /// walk them with Next.
        /// </summary>
        void Inspect([In, MarshalAs(UnmanagedType.Interface)] IEnumRow objects, [In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
        void Clear();
        void Copy([In, MarshalAs(UnmanagedType.Interface)] IRow srcRow);
    }
}
