/*
 * Narrows the general snap agent into a feature snap agent that is called through IUnknown.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType((short) 1), Guid("2866E6B4-C00B-11D0-802B-0000F8037368"), TypeLibType((short) 0x100)]
    public interface IFeatureSnapAgent : ISnapAgent
    {
        /// <summary>
        /// new redeclares the base Snap so it has a slot in this interface's own vtable, because
        /// .NET COM interfaces do not inherit base slots.
        /// </summary>
        new bool Snap([In, MarshalAs(UnmanagedType.Interface)] IGeometry geom, [In, MarshalAs(UnmanagedType.Interface)] IPoint point, [In] double tolerance);
    }
}
