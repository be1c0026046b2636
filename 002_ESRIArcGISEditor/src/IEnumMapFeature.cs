/*
 * Enumerates features, each paired with a feature layer, which Next returns together through two
 * out parameters.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Geodatabase;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("FA1B3B8E-3792-4BC1-BC2C-920D113D6A64"), InterfaceType((short) 1), TypeLibType((short) 0x100)]
    public interface IEnumMapFeature
    {
        /// <summary>
        /// No Reset is declared, so a caller cannot rewind this enumerator through this interface.
        /// </summary>
        void Next([MarshalAs(UnmanagedType.Interface)] out IFeature ppFeature, [MarshalAs(UnmanagedType.Interface)] out IFeatureLayer ppLayer);
    }
}
