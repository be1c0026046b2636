/*
 * Managed delegate with the OnMove signature; ComVisible(false) keeps it out of COM exports.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS.Geometry;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IEditToolEvents_OnMoveEventHandler([MarshalAs(UnmanagedType.Interface), In] ESRI.ArcGIS.Geometry.IPoint loc);
}
