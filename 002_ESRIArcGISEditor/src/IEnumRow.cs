/*
 * Enumerates geodatabase rows over COM, adding a Count property to the usual Reset and Next pair.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Geodatabase;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType((short) 1), TypeLibType((short) 0x100), Guid("014EE840-A498-11D1-846B-0000F875B9C6")]
    public interface IEnumRow
    {
        /// <summary>
        /// The DispId is fixed by the type library, but Count takes the first vtable slot because
        /// it is declared first.
        /// </summary>
        [DispId(0x60020000)]
        int Count { get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        IRow Next();
        void Reset();
    }
}
