namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short) 0x100), InterfaceType((short) 1), Guid("F697A79E-E55F-4A63-83A8-7676725D56A4")]
    public interface IEditorZ
    {
        /// <summary>
        /// The draped result comes back only through the out parameter.
        /// </summary>
        void DrapeGeometry([In, MarshalAs(UnmanagedType.Interface)] IGeometry Geometry, [In] bool addVertices, [MarshalAs(UnmanagedType.Interface)] out IGeometry outputGeometry);
        void ApplyZ([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
        void FinalizeZs([In, MarshalAs(UnmanagedType.Interface)] IGeometry Geometry);
        [return: MarshalAs(UnmanagedType.Interface)]
        IFeatureConstruction InitializeFeatureConstruction();
    }
}
