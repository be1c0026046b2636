/*
 * Extends the feature snap agent interface with a second interface that keeps the same Snap
 * signature.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7C41EF14-BC5F-4848-8A4D-9478FC492213"), InterfaceType((short) 1), TypeLibType((short) 0x100)]
    public interface IFeatureSnapAgent2 : IFeatureSnapAgent
    {
        /// <summary>
        /// Snap is redeclared again here, so it holds the first slot in this interface's vtable
        /// layout.
        /// </summary>
        new bool Snap([In, MarshalAs(UnmanagedType.Interface)] IGeometry geom, [In, MarshalAs(UnmanagedType.Interface)] IPoint point, [In] double tolerance);
    }
}
