// Stand-in for an ArcObjects type (ArcGIS can't be had here) that 002's interop declarations use and no file holds;
// compiled into the ESRI.ArcGIS.Editor assembly.
namespace ESRI.ArcGIS.Editor
{
    public enum esriEditState
    {
        esriStateNotEditing,
        esriStateEditing
    }
}
