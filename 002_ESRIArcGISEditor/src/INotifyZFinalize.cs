/*
 * Declares a single COM callback, Failed, which receives a geometry and returns a boolean to its
 * caller.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short) 0x100), InterfaceType((short) 1), Guid("F526DCAB-C92A-4C27-B6AE-1DECF4456A0F")]
    public interface INotifyZFinalize
    {
        bool Failed([In, MarshalAs(UnmanagedType.Interface)] IGeometry Geometry);
    }
}
